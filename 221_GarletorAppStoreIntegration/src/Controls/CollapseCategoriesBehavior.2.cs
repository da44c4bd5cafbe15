/*
 * Attached behavior that, once enabled on an element, watches its size and shows either a list of
 * items or a collapsed summary border, depending on whether the column-0 content fits. Setting
 * CollapseIfIntersect to true subscribes to SizeChanged. Each resize then scans the element's
 * visual descendants for the first ItemsControl and the first Border whose name contains "count",
 * and shows exactly one of them.
 */
using Garletor.AppStoreIntegration.Helpers;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls
{
    public static class CollapseCategoriesBehavior
    {
        public static readonly DependencyProperty CollapseIfIntersectProperty =
            DependencyProperty.RegisterAttached("CollapseIfIntersect", typeof(bool), typeof(CollapseCategoriesBehavior),
                new PropertyMetadata(false, OnCollapseIfIntersectChanged));

        public static bool GetCollapseIfIntersect(DependencyObject obj)
        {
            return (bool)obj.GetValue(CollapseIfIntersectProperty);
        }

        public static void SetCollapseIfIntersect(DependencyObject obj, bool value)
        {
            obj.SetValue(CollapseIfIntersectProperty, value);
        }

        /// <summary>
        /// Only a change to true subscribes; setting the property back to false does not remove the
        /// handler.
        /// </summary>
        private static void OnCollapseIfIntersectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element && (bool)e.NewValue)
            {
                element.SizeChanged += Element_SizeChanged;
            }
        }

        private static void Element_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var element = sender as FrameworkElement;

            var allChildren = element.GetVisualChildren();

            var visibleItemsControl = allChildren
                .OfType<ItemsControl>().FirstOrDefault();
            // ToLower makes the match case-insensitive, so names such as "ItemCount" or
            // "countBadge" both qualify.
            var collapsedItemsControl = allChildren
                .OfType<Border>().FirstOrDefault(border => border.Name.ToLower().Contains("count"));

            if (visibleItemsControl == null || collapsedItemsControl == null)
                return;

            var headerContainer = element as Grid;

            double itemsWidth = 0.0;

            // Sums the actual widths of children placed in column 0 only; children in other
            // columns are ignored.
            foreach (UIElement child in headerContainer.Children)
            {
                if (Grid.GetColumn(child) == 0)
                {
                    itemsWidth += (child as FrameworkElement)?.ActualWidth ?? 0.0;
                }
            }

            // The test is strictly greater, so a container exactly as wide as the summed items
            // (for example 300 against 300) hides the items and shows the count border. Hidden
            // rather than Collapsed keeps both controls' layout space, so the measured widths do
            // not change when they swap.
            var canFitItems = headerContainer.ActualWidth > itemsWidth;

            visibleItemsControl.Visibility = canFitItems ? Visibility.Visible : Visibility.Hidden;
            collapsedItemsControl.Visibility = canFitItems ? Visibility.Hidden : Visibility.Visible;
        }
    }
}
