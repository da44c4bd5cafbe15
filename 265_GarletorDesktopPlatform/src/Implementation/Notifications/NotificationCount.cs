/*
 * Defines a hidden, disabled toolbar action placed after the update notification item on the
 * ribbon's right side. It starts with no text and a transparent icon, and executing it does
 * nothing.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Notifications
{
	[Action(Id = "NotificationCountAction",
		Name = "NotificationCountActionName",
		Description = "",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
		Category = "Category_Window",
		VisibleToUsers = false)]
	[RibbonRightSideTabItemsToolbarLocation(InsertAfter = "UpdateAvailableNotificationAction")]
	public class NotificationCount : AbstractAction
	{
		protected override void OnInit()
		{
			base.OnInit();
			Enabled = false;
			Text = string.Empty;
			Icon = ImageResources.transparent;
		}

		public override void Execute()
		{
		}
	}
}
