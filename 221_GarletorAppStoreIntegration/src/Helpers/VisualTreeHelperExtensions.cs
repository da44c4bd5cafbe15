using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Helpers
{
    public static class VisualTreeHelperExtensions
    {
        /// <summary>
        /// Get all visual children of specified Dependency Object.
        /// </summary>
        /// <param name="parent">The parent <see cref="DependencyObject"/>.</param>
        /// <returns>The found visual children objects</returns>
        public static IEnumerable<DependencyObject> GetVisualChildren(this DependencyObject parent)
        {
            // Lazy depth-first walk: each child is yielded before its own descendants, and
            // enumerating the result again walks the tree again. A null parent yields nothing.
            if (parent == null)
            {
                yield break;
            }

            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                if (child == null)
                {
                    continue;
                }

                yield return child;
                
                foreach (var descendant in child.GetVisualChildren())
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Find the first parent of a specific type for a specific child.
        /// </summary>
        /// <typeparam name="T">The type of the sought parent.</typeparam>
        /// <param name="child">The child object.</param>
        /// <returns>The parent object or null if not found.</returns>
        public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            //get parent item
            var parentObject = VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null)
            {
                return null;
            }

            //check if the parent matches the type we're looking for
            if (parentObject is T parent)
            {
                return parent;
            }

            // Recurses upward, so the nearest matching ancestor wins. The start object itself is
            // never tested.
            return FindParent<T>(parentObject);
        }

        /// <summary>
        /// Find the child with a specific name from a specific visual xaml parent.
        /// </summary>
        /// <typeparam name="T">The type of the child.</typeparam>
        /// <param name="parent">The parent item.</param>
        /// <param name="childName">The wanted child name.</param>
        /// <returns>The named child.</returns>
        public static T FindChild<T>(this DependencyObject parent, string childName)
            where T : DependencyObject
        {
            // Depth-first: a child's whole subtree is searched before its next sibling, so a
            // deeper match under an earlier sibling wins.
            if (parent == null) return null;

            T foundChild = null;

            var childrenCount = VisualTreeHelper.GetChildrenCount(parent);

            for (var i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                
                // The name must match exactly and case-sensitively. A child of type T with another
                // name is still searched below.
                if (child is T && string.Equals((child as FrameworkElement).Name, childName))
                {
                    foundChild = (child as T);
                    break;
                }

                foundChild = FindChild<T>(child, childName);

                if (foundChild != null) break;
            }

            return foundChild;
        }
    }
}
