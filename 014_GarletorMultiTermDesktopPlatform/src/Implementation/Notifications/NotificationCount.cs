/*
 * Declares a ribbon action that users never see and that stays disabled, with no text and a
 * transparent icon. It sits on the right-side tab items toolbar, after the update-available
 * action, and Execute does nothing.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications
{
    [Action(
        Id = "NotificationCountAction",
        Name = "NotificationCountActionName",
        Description = "",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        Category = "Category_Window",
        VisibleToUsers = false)]
    [RibbonRightSideTabItemsToolbarLocation(
        InsertAfter = "UpdateAvailableNotificationAction")]
    public class NotificationCount : AbstractAction
    {
        /// <summary>
        /// Clearing Enabled and Text and setting a transparent image leaves an inert, blank slot on
        /// the toolbar.
        /// </summary>
        protected override void OnInit(IStudioWindow window)
        {
            base.OnInit(window);
            Enabled = false;
            Text = string.Empty;

            Icon = ImageResources.transparent;
        }

        public override void Execute()
        {
        }
    }
}
