/*
 * Attached behavior that starts watching an element's size changes once CollapseIfIntersect is set
 * to true on it. On each resize it looks for two visual descendants: the first ItemsControl and
 * the first Border whose name contains "count". It then adds up the actual widths of the grid's
 * column-0 children and compares that sum with the grid's own width. The list is shown when the
 * grid is wider, and the count border is shown otherwise. The handler expects the element to be a
 * Grid, because it reads the grid's Children once both descendants are found.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Garletor.AppStoreIntegration.Helpers;

namespace Garletor.AppStoreIntegration.Controls
{
    /// <summary>
    /// Collapse categories behavior
    /// </summary>
    public static class CollapseCategoriesBehavior
    {
        /// <summary>
        /// Collapse if intersect property
        /// </summary>
        public static readonly DependencyProperty CollapseIfIntersectProperty =
            DependencyProperty.RegisterAttached(
                name: "CollapseIfIntersect",
                propertyType: typeof(bool),
                ownerType: typeof(CollapseCategoriesBehavior),
                defaultMetadata: new PropertyMetadata(false, OnCollapseIfIntersectChanged));

        /// <summary>
        /// Get collapse if intersect
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/></param>
        /// <returns>True if item should be collapsed, false otherwise</returns>
        public static bool GetCollapseIfIntersect(DependencyObject obj)
        {
            return (bool)obj.GetValue(CollapseIfIntersectProperty);
        }

        /// <summary>
        /// Set collapse if intersect
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/></param>
        /// <param name="value">True if item should be collapsed, false otherwise</param>
        public static void SetCollapseIfIntersect(DependencyObject obj, bool value)
        {
            obj.SetValue(CollapseIfIntersectProperty, value);
        }

        /// <summary>
        /// Only a change to true attaches the handler, and no path in this class detaches it.
        /// </summary>
        private static void OnCollapseIfIntersectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element && (bool) e.NewValue)
            {
                element.SizeChanged += Element_SizeChanged;
            }
        }

        private static void Element_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var element = sender as FrameworkElement;
            // Walks the whole visual subtree depth first, so both parts may be nested at any
            // depth. Each query below enumerates the sequence again.
            var children = element.GetVisualChildren();
            var comboList = children.OfType<ItemsControl>().FirstOrDefault();
            // Matches "count" in any letter case anywhere in the name, e.g. "PrivateCountBorder".
            // Unnamed borders have an empty Name and never match.
            var privateCountBorder =
                children.OfType<Border>().FirstOrDefault(border => border.Name.ToLower().Contains("count"));
            // If either part is missing, both visibilities are left unchanged.
            if (comboList == null || privateCountBorder == null)
            {
                return;
            }

            var grid = sender as Grid;
            var firstColumnWidth = 0d;

            // Only children in column 0 add to the sum, including children with no Grid.Column
            // set, since that defaults to 0. Children that are not FrameworkElements count as 0.
            foreach (UIElement childElement in grid.Children)
            {
                var column = Grid.GetColumn(childElement);
                if (column == 0)
                {
                    firstColumnWidth += (childElement as FrameworkElement)?.ActualWidth ?? 0;
                }
            }
            // Example: a 500-wide grid whose column-0 children are 200 and 150 wide gives a sum of
            // 350, so the list is shown and the count border hidden. A sum of 500 or more gives
            // the reverse. Hidden keeps each element's layout space, so switching does not shift
            // the layout.
            var shouldRemove = grid.ActualWidth > firstColumnWidth;
            comboList.Visibility = shouldRemove ? Visibility.Visible : Visibility.Hidden;
            privateCountBorder.Visibility = shouldRemove ? Visibility.Hidden : Visibility.Visible;
        }
    }
}
