// Stand-in for MahApps.Metro.Controls.TreeHelper (MahApps.Metro): finding an element in the visual tree.
using System.Windows;
using System.Windows.Media;

namespace MahApps.Metro.Controls
{
	public static class TreeHelper
	{
		/// <summary>
		/// The first descendant of the element of the type asked for, depth first; null when there is none or the
		/// element is null.
		/// </summary>
		public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
		{
			if (parent == null)
			{
				return null;
			}
			for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
			{
				var child = VisualTreeHelper.GetChild(parent, i);
				var found = child as T ?? FindChild<T>(child);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
