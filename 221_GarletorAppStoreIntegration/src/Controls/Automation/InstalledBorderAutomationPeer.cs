/*
 * Supplies UI Automation text for an installed-plugin border, read from the Plugin in the owner's
 * DataContext and combined with localized resource strings; assistive tools query the Core
 * overrides when they need the text.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls.Automation
{
    public class InstalledBorderAutomationPeer : FrameworkElementAutomationPeer
    {
        public InstalledBorderAutomationPeer(Border owner) : base(owner)
        {
        }

        protected override string GetClassNameCore()
        {
            return AutomationResources.AutomationPeer_Class_Installed;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Group;
        }

        /// <summary>
        /// The name is the name-and-developer title, then a space, then the update notice; without
        /// an update the result ends in that space.
        /// </summary>
        protected override string GetNameCore()
        {
            // Expects the owner to be an AccessibleBorder whose DataContext is a Model.Plugin; the
            // help text below relies on the same binding.
            var border = Owner as AccessibleBorder;

            var plugin = border.DataContext as Model.Plugin;

            var name = plugin.Name;

            var developer = plugin.Developer.Name;

            var title = string.Format(AutomationResources.AutomationPeer_PluginTitle,
                name,
                developer);

            var updateAvailable = plugin.CanBeUpdated ? AutomationResources.AutomationPeer_Installed_UpdateAvailable : string.Empty;

            var result = title + " " + updateAvailable;

            return result;
        }

        /// <summary>
        /// Appends actions after the secondary text, e.g. an updatable, non-artificial plugin gives
        /// "secondary, update, open." while an artificial one without updates gives just
        /// "secondary."
        /// </summary>
        protected override string GetHelpTextCore()
        {
            var border = Owner as AccessibleBorder;

            var plugin = border.DataContext as Model.Plugin;

            var secondary = AutomationResources.AutomationPeer_Installed_Secondary;

            var updateAction = plugin.CanBeUpdated ? $", {AutomationResources.AutomationPeer_Installed_UpdateAction}" : string.Empty;

            var openAction = !plugin.IsArtificial ? $", {AutomationResources.AutomationPeer_Installed_OpenAction}" : string.Empty;

            var result = $"{secondary}{updateAction}{openAction}.";

            return result;
        }
    }
}
