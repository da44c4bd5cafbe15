/*
 * Makes the mouse wheel over the group view scroll the notifications list, using the list box's
 * own ScrollViewer found in the visual tree.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Garletor.Desktop.Platform.Implementation.Notifications.View
{
	public partial class GroupNotificationView
	{
		public GroupNotificationView()
		{
			InitializeComponent();

			PreviewMouseWheel += NotificationsView_PreviewMouseWheel;
		}

		private void NotificationsView_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			var sv = NotificationsListBox.ScrollViewer();
		    if (sv == null)
		    {
		        return;
		    }

		    // A positive Delta means wheel away from the user; e.g. 120 lowers the offset by 120.
		    // Handled stops the default scrolling.
		    sv.ScrollToVerticalOffset(sv.VerticalOffset - e.Delta);
		    e.Handled = true;
		}
	}

	internal static class VisualTreeExtensions
	{
		public static ScrollViewer ScrollViewer(this ListBox listBox)
		{
			// Expects the first visual child to be a Decorator wrapping the ScrollViewer;
			// otherwise returns null.
			return (VisualTreeHelper.GetChildrenCount(listBox) > 0)
			   ? (VisualTreeHelper.GetChild(listBox, 0) as Decorator)?.Child as ScrollViewer
			   : null;
		}
	}
}
