/*
 * Attached property: when it is set to true on a ListBoxItem, a left-button press selects that
 * item.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Editor.AIAssistant.View
{
    public static class ListBoxItemBehavior
    {
        /// <summary>
        /// Defaults to false, so items are unaffected unless the property is set.
        /// </summary>
        public static readonly DependencyProperty SelectOnClickProperty =
            DependencyProperty.RegisterAttached("SelectOnClick", typeof(bool), typeof(ListBoxItemBehavior), new UIPropertyMetadata(false, OnSelectOnClickChanged));

        public static bool GetSelectOnClick(DependencyObject obj)
        {
            return (bool)obj.GetValue(SelectOnClickProperty);
        }

        public static void SetSelectOnClick(DependencyObject obj, bool value)
        {
            obj.SetValue(SelectOnClickProperty, value);
        }

        private static void OnSelectOnClickChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Reacts only to a change to true on a ListBoxItem; other elements are ignored,
            // setting it back to false removes nothing, and each new change to true adds another
            // handler.
            if (d is ListBoxItem item && e.NewValue is bool enable && enable)
            {
                // The preview event tunnels down before the item's own mouse handling, so the item
                // is selected even when a child element takes the click.
                item.PreviewMouseLeftButtonDown += (s, args) =>
                {
                    if (!item.IsSelected)
                    {
                        item.IsSelected = true;
                    }
                };
            }
        }
    }
}
