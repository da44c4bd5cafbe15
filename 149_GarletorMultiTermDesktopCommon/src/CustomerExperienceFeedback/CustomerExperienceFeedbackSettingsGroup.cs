/*
 * Declares the two boolean customer experience feedback settings in a settings group, each stored
 * under a fixed string id.
 */
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Common.CustomerExperienceFeedback
{
    internal class CustomerExperienceFeedbackSettingsGroup : SettingsGroup
    {
        private const string ProvideCustomerExperienceFeedbackSettingId = "ProvideCustomerExperienceFeedback";
        private const string PromptToProvideCustomerExperienceFeedbackSettingId = "PromptToProvideCustomerExperienceFeedback";

        public bool ProvideFeedback
        {
            // Reads false when no value is stored.
            get { return GetSetting<bool>(ProvideCustomerExperienceFeedbackSettingId, false); }
            // The setter looks the setting up without a default and assigns its Value.
            set { GetSetting<bool>(ProvideCustomerExperienceFeedbackSettingId).Value = value; }
        }

        public bool PromptToProvideCustomerExperienceFeedback
        {
            // Reads true when no value is stored, unlike ProvideFeedback.
            get { return GetSetting<bool>(PromptToProvideCustomerExperienceFeedbackSettingId, true); }
            set { GetSetting<bool>(PromptToProvideCustomerExperienceFeedbackSettingId).Value = value; }
        }

    }
}
