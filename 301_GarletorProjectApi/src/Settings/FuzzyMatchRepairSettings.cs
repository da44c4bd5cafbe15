using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of fuzzy match repair: whether batch tasks repair fuzzy matches, and with which resources.
    /// </summary>
    public class FuzzyMatchRepairSettings : SettingsGroup
    {
        private const string BatchProcessingEnabledSetting = "BatchProcessingEnabled";
        private const string UseMachineTranslationSetting = "UseMachineTranslation";
        private const string UseTermbasesSetting = "UseTermbases";

        /// <summary>
        /// Whether the batch tasks repair the fuzzy matches they apply.
        /// </summary>
        public Setting<bool> BatchProcessingEnabled
        {
            get { return GetSetting<bool>(BatchProcessingEnabledSetting); }
        }

        /// <summary>
        /// Whether machine translation providers take part in the repair.
        /// </summary>
        public Setting<bool> UseMachineTranslation
        {
            get { return GetSetting<bool>(UseMachineTranslationSetting); }
        }

        /// <summary>
        /// Whether the project's termbases take part in the repair.
        /// </summary>
        public Setting<bool> UseTermbases
        {
            get { return GetSetting<bool>(UseTermbasesSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case BatchProcessingEnabledSetting:
                    return true;
                case UseMachineTranslationSetting:
                    return true;
                case UseTermbasesSetting:
                    return true;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
