/*
 * Describes the combo box to UI Automation as a group that reports the EnhancedComboBox class
 * name. Its accessible name is a selection prompt formatted with the watermark. In multiple mode a
 * counter of selected and total items is appended, and the help text switches on whether anything
 * is selected.
 */
using System.Windows.Automation.Peers;

namespace EnhancedComboBox
{
    public class EnhancedComboBoxAutomationPeer : FrameworkElementAutomationPeer
    {
        public EnhancedComboBoxAutomationPeer(EnhancedComboBox owner) : base(owner) { }

        protected override string GetClassNameCore()
        {
            return nameof(EnhancedComboBox);
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Group;
        }

        protected override string GetNameCore()
        {
            var ecb = (EnhancedComboBox)Owner;

            var completeAutoText = string.Format(Garletor.AppStoreIntegration.StringResources.EnhancedComboBox_AutomationPeer_SelectionPrompt, ecb.WatermarkText);

            // Only Multiple gets the counter. Single and extended mode return just the prompt.
            if (ecb.SelectionMode != System.Windows.Controls.SelectionMode.Multiple) return completeAutoText;

            // The counts are matched as strings, so the no-selection text applies only when
            // SelectedItemsCount is exactly "0". For example, "2" selected of "5" uses the
            // with-selection text, formatted with both values.
            var partialAutoText = ecb.SelectedItemsCount switch
            {
                "0" => string.Format(Garletor.AppStoreIntegration.StringResources.EnhancedComboBox_AutomationPeer_FocusCounter_NoSelection, ecb.ItemsCount),
                _ => string.Format(Garletor.AppStoreIntegration.StringResources.EnhancedComboBox_AutomationPeer_FocusCounter_WithSelection, ecb.SelectedItemsCount, ecb.ItemsCount)
            };

            completeAutoText += partialAutoText;

            return completeAutoText;
        }

        protected override string GetHelpTextCore()
        {
            var ecb = (EnhancedComboBox)Owner;

            // Selection-aware help is given only in multiple mode with a count other than "0".
            // Every other case gets the no-selection help.
            var completeHelpText =
                ecb.SelectionMode == System.Windows.Controls.SelectionMode.Multiple && ecb.SelectedItemsCount != "0"
                ? Garletor.AppStoreIntegration.StringResources.EnhancedComboBox_AutomationPeer_HelpText_WithSelection
                : Garletor.AppStoreIntegration.StringResources.EnhancedComboBox_AutomationPeer_HelpText_NoSelection;

            return completeHelpText;
        }
    }
}
