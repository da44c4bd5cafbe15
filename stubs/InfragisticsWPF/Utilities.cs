// Stand-in for Infragistics' Infragistics.Windows.Utilities: finding elements up and down the WPF trees.
using System;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows
{
	public static class Utilities
	{
		/// <summary>The first element of the type below the element in its visual tree (its template's parts); null when none.</summary>
		public static T GetTemplateChild<T>(DependencyObject element) where T : DependencyObject
		{
			if (element == null)
				return null;
			for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
			{
				var child = VisualTreeHelper.GetChild(element, i);
				if (child is T found)
					return found;
				var below = GetTemplateChild<T>(child);
				if (below != null)
					return below;
			}
			return null;
		}

		/// <summary>
		/// The nearest ancestor of the type, going up the visual tree, and up the logical tree where there is
		/// no visual parent when asked to; null when there is none.
		/// </summary>
		public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool allowLogicalTreeWalk)
		{
			var current = descendant == null ? null : GetParent(descendant, allowLogicalTreeWalk);
			while (current != null)
			{
				if (type.IsInstanceOfType(current))
					return current;
				current = GetParent(current, allowLogicalTreeWalk);
			}
			return null;
		}

		private static DependencyObject GetParent(DependencyObject element, bool allowLogicalTreeWalk)
		{
			var parent = element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element) : null;
			if (parent == null && allowLogicalTreeWalk)
				parent = LogicalTreeHelper.GetParent(element);
			return parent;
		}
	}
}
