/*
 * Attached bool property that gives keyboard focus to the element it is set on each time the value
 * changes to true. Since the callback runs only on a change, it must go back to false before true
 * can refocus.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.MultiTerm.Desktop.Platform.WPFTools.AttachedProperties
{
    /// <summary>
    /// Sets the focus on the decorated control when IsFocused becomes true.
    /// </summary>
    public static class FocusExtension
    {
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached("IsFocused", typeof (bool), typeof (FocusExtension),
                                                new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool) obj.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }

        private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Attaching this to a DependencyObject that is not a UIElement makes this cast throw.
            var uie = (UIElement) d;
            if ((bool) e.NewValue) uie.Focus ();
        }
    }
}
