using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the pseudo-translate task: how the source is turned into a pseudo-translation.
    /// </summary>
    public class PseudoTranslateSettings : SettingsGroup
    {
        private const string DeterministicPseudoTranslationSetting = "DeterministicPseudoTranslation";
        private const string UseDictionarySetting = "UseDictionary";
        private const string ExpansionLimitSetting = "ExpansionLimit";
        private const string AppendStartSetting = "AppendStart";
        private const string AppendStartStringSetting = "AppendStartString";
        private const string AppendEndSetting = "AppendEnd";
        private const string AppendEndStringSetting = "AppendEndString";
        private const string AppendToUnitSetting = "AppendToUnit";

        /// <summary>
        /// Whether each word is always pseudo-translated the same way, rather than at random.
        /// </summary>
        public Setting<bool> DeterministicPseudoTranslation
        {
            get { return GetSetting<bool>(DeterministicPseudoTranslationSetting); }
        }

        /// <summary>
        /// Whether pseudo-translations are taken from the target language's word list rather than made of placeholder characters.
        /// </summary>
        public Setting<bool> UseDictionary
        {
            get { return GetSetting<bool>(UseDictionarySetting); }
        }

        /// <summary>
        /// How many times the length of the source the pseudo-translation may grow to.
        /// </summary>
        public Setting<double> ExpansionLimit
        {
            get { return GetSetting<double>(ExpansionLimitSetting); }
        }

        /// <summary>
        /// Whether AppendStartString is put before each unit.
        /// </summary>
        public Setting<bool> AppendStart
        {
            get { return GetSetting<bool>(AppendStartSetting); }
        }

        public Setting<string> AppendStartString
        {
            get { return GetSetting<string>(AppendStartStringSetting); }
        }

        /// <summary>
        /// Whether AppendEndString is put after each unit.
        /// </summary>
        public Setting<bool> AppendEnd
        {
            get { return GetSetting<bool>(AppendEndSetting); }
        }

        public Setting<string> AppendEndString
        {
            get { return GetSetting<string>(AppendEndStringSetting); }
        }

        /// <summary>
        /// Whether the start and end strings go around each segment or each paragraph.
        /// </summary>
        public Setting<AppendToUnitType> AppendToUnit
        {
            get { return GetSetting<AppendToUnitType>(AppendToUnitSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case DeterministicPseudoTranslationSetting:
                    return false;
                case UseDictionarySetting:
                    return true;
                case ExpansionLimitSetting:
                    return 1.3;
                case AppendStartSetting:
                    return true;
                case AppendStartStringSetting:
                    return "_";
                case AppendEndSetting:
                    return true;
                case AppendEndStringSetting:
                    return "_";
                case AppendToUnitSetting:
                    return AppendToUnitType.Segment;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
