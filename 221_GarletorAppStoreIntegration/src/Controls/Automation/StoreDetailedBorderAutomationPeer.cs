/*
 * Supplies UI Automation text for a detailed store listing from the Plugin in the owner's
 * DataContext: the name reuses the plugin title pattern with name and developer name, and the help
 * text fills the detailed secondary pattern with an action.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls.Automation
{
    public class StoreDetailedBorderAutomationPeer : FrameworkElementAutomationPeer
    {
        public StoreDetailedBorderAutomationPeer(Border owner) : base(owner)
        {
        }

        protected override string GetClassNameCore()
        {
            return AutomationResources.AutomationPeer_Class_Detailed;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Group;
        }

        protected override string GetNameCore()
        {
            // Expects the owner to be an AccessibleBorder whose DataContext is a Model.Plugin.
            var border = Owner as AccessibleBorder;

            var plugin = border.DataContext as Model.Plugin;

            var name = plugin.Name;

            var developer = plugin.Developer.Name;

            var result = string.Format(
                AutomationResources.AutomationPeer_PluginTitle,
                name,
                developer);

            return result;
        }

        protected override string GetHelpTextCore()
        {
            var border = Owner as AccessibleBorder;

            var plugin = border.DataContext as Model.Plugin;

            // IsPlugin selects the install action; anything else is offered as a download, as in
            // the compact listing.
            var action = plugin.IsPlugin ? AutomationResources.AutomationPeer_Store_InstallAction : AutomationResources.AutomationPeer_Store_DownloadAction;

            var result = string.Format(
                AutomationResources.AutomationPeer_Store_DetailedListing_Secondary,
                action);

            return result;
        }
    }
}
