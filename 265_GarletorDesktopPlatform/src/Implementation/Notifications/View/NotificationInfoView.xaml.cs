/*
 * Code-behind for the notification info view; it only loads its XAML.
 */
namespace Garletor.Desktop.Platform.Implementation.Notifications.View
{
	public partial class NotificationInfoView
	{
		public NotificationInfoView()
		{
			InitializeComponent();
		}
	}
}
