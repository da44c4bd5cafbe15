/*
 * Describes the notification action for the command bar: id from the action class name, small
 * button with text, the no-notification icon as its default, and a single ribbon location on the
 * right-side tab toolbar placed between two other actions named by id.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    class UpdateAvailableNotificationActionMetaData : IActionMetaData
    {
        public string Id => nameof(UpdateAvailableNotificationAction);
        public string Text => StringResources.UpdateAvailableNotificationAction_Text;
        public string TooltipText => StringResources.UpdateAvailableNotificationAction_ToolTip;
        public Icon Icon => ImageResources.notification_no;
        public ActionSize Size => ActionSize.SmallWithText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Toolbox;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Window;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public System.Type ActionType => typeof(UpdateAvailableNotificationAction);

        /// <summary>
        /// Set once in the constructor; the private setter keeps it fixed for callers.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get; private set; }

        public UpdateAvailableNotificationActionMetaData()
        {
            // The placement names its neighbours by id strings: after SmartHelpAction and before
            // LanguageCloudLoginAction.
            Locations = new List<IActionLocation> { new RibbonRightSideTabItemsToolbarLocationAttribute {InsertBefore = "LanguageCloudLoginAction", InsertAfter = "SmartHelpAction" } };
        }
    }
}
