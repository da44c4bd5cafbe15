/*
 * Supplies UI Automation text for a compact store listing, reading the Plugin bound to the owner's
 * DataContext; the name packs five listing details into one localized pattern, and the help text
 * names the matching action.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls.Automation
{
    public class StoreCompactBorderAutomationPeer : FrameworkElementAutomationPeer
    {
        public StoreCompactBorderAutomationPeer(Border owner) : base(owner)
        {
        }

        protected override string GetClassNameCore()
        {
            return AutomationResources.AutomationPeer_Class_Compact;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Group;
        }

        protected override string GetNameCore()
        {
            var border = Owner as AccessibleBorder;

            var plugin = border.DataContext as Model.Plugin;

            var name = plugin.Name;

            // Developer and pricing go through ToString here, whereas the installed and detailed
            // peers read Developer.Name.
            var developer = plugin.Developer.ToString();

            var pricing = plugin.Pricing.ToString();

            var version = plugin.LatestVersion.VersionNumber;

            // Categories are joined with a comma and a space, e.g. ["Tools", "QA"] becomes "Tools,
            // QA".
            var categories = String.Join(", ", plugin.PluginCategories.Categories);

            // Placeholders {0} to {4} receive name, developer, pricing, version and categories, in
            // that order.
            var result = string.Format(
                AutomationResources.AutomationPeer_Store_CompactListing_Primary,
                name,
                developer,
                pricing,
                version,
                categories);

            return result;
        }

        protected override string GetHelpTextCore()
        {
            var border = Owner as AccessibleBorder;

            var plugin = border.DataContext as Model.Plugin;

            // Plugins get the install action; any other listing gets the download action.
            var action = plugin.IsPlugin ? AutomationResources.AutomationPeer_Store_InstallAction : AutomationResources.AutomationPeer_Store_DownloadAction;

            var result = string.Format(
                AutomationResources.AutomationPeer_Store_CompactListing_Secondary,
                action);

            return result;
        }
    }
}
