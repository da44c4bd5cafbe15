/*
 * Visual-tree helpers: a lazy depth-first enumeration of all descendants, a walk up to the nearest
 * ancestor of a given type, and a depth-first search for a named descendant of a given type.
 * CollapseCategoriesBehavior uses the enumeration to find its controls.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Helpers
{
    public static class VisualTreeHelperExtensions
    {
        public static IEnumerable<DependencyObject> GetVisualChildren(this DependencyObject parent)
        {
            // A null parent yields an empty sequence rather than throwing.
            if (parent == null) yield break;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is null)
                    continue;
                // Pre-order traversal: each child is yielded before its own descendants. So
                // FirstOrDefault returns the first match along the first branch, which may not be
                // the shallowest match overall.
                yield return child;

                foreach (var grandChild in child.GetVisualChildren())
                {
                    yield return grandChild;
                }
            }
        }
        public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            var parentObject = VisualTreeHelper.GetParent(child);

            // Returns null once the root is reached without a match; the starting element itself
            // is never tested.
            return parentObject switch
            {
                null => null,
                T parent => parent,
                _ => parentObject.FindParent<T>()
            };
        }

        public static T FindChild<T>(this DependencyObject parent, string childName)
            where T : DependencyObject
        {
            if (parent == null)
                return null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                // A match needs both the type and an exact, case-sensitive Name equal to
                // childName.
                if (child is T childType && string.Equals((child as FrameworkElement).Name, childName))
                    return child as T;
                else
                {
                    // Searches each child's whole subtree before moving to the next sibling and
                    // returns the first hit.
                    var foundChild = FindChild<T>(child, childName);
                    if (foundChild != null)
                        return foundChild;
                }
            }
            return null;
        }
    }
}
