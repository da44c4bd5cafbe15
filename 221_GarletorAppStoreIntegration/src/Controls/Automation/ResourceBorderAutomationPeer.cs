/*
 * Supplies UI Automation name and help text for a resource border whose DataContext is a
 * ResourceInfoItem; both texts come from the same lookup helper and are null whenever that lookup
 * finds nothing.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

using Garletor.AppStoreIntegration.Model;

namespace Garletor.AppStoreIntegration.Controls.Automation
{
    public class ResourceBorderAutomationPeer : FrameworkElementAutomationPeer
    {
        public ResourceBorderAutomationPeer(Border owner) : base(owner)
        {
        }

        protected override string GetClassNameCore()
        {
            return AutomationResources.AutomationPeer_Class_Resource;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Group;
        }

        protected override string GetNameCore()
        {
            var resourceInfoItem = GetResourceInfoItem();

            if (resourceInfoItem == null)
                return null;

            var title = resourceInfoItem.Title;

            var action = AutomationResources.AutomationPeer_Resource_Action;

            // Fills the primary resource pattern with the item's title and a fixed action string.
            var result = string.Format(
                AutomationResources.AutomationPeer_Resource_Primary,
                title,
                action);

            return result;
        }

        protected override string GetHelpTextCore()
        {
            var resourceInfoItem = GetResourceInfoItem();

            if (resourceInfoItem == null)
                return null;

            // The help text is the item's description, returned unchanged.
            var description = resourceInfoItem.Description;

            return description;
        }

        /// <summary>
        /// Returns null when the owner is not an AccessibleBorder or its DataContext is not a
        /// ResourceInfoItem, so both callers check before reading fields.
        /// </summary>
        private ResourceInfoItem GetResourceInfoItem()
        {
            if (Owner is not AccessibleBorder border)
                return null;

            return border.DataContext as ResourceInfoItem;
        }
    }
}
