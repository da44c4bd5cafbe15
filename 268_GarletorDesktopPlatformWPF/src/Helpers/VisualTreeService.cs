using System.Windows;
using System.Windows.Media;

namespace Garletor.Desktop.Platform.WPF.Helpers
{
	/// <summary>
	/// Searches a WPF element's visual tree.
	/// </summary>
	public static class VisualTreeService
	{
		/// <summary>
		/// Returns the first descendant of type T, searching depth first in child order, or null when there is none.
		/// It is handed back as a UIElement, so that callers can chain searches for several control types with ??.
		/// </summary>
		public static UIElement FindVisualChild<T>(this DependencyObject parent) where T : UIElement
		{
			return FindChild<T>(parent);
		}

		private static T FindChild<T>(DependencyObject parent) where T : UIElement
		{
			if (parent == null)
			{
				return null;
			}

			int count = VisualTreeHelper.GetChildrenCount(parent);
			for (int i = 0; i < count; i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(parent, i);
				if (child is T found)
				{
					return found;
				}

				T descendant = FindChild<T>(child);
				if (descendant != null)
				{
					return descendant;
				}
			}

			return null;
		}
	}
}
