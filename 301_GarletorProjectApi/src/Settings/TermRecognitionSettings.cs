/*
 * Exposes five term recognition settings as typed Setting objects, each looked up by its string id
 * with its default constant passed straight to GetSetting. The same constants back
 * GetDefaultValue, and IsDefaultValue compares a setting's current value against that default. The
 * id constants, the default constants and both switch statements must therefore be kept in step
 * when a setting is added or renamed.
 */
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Term recognition related global settings group.
    /// </summary>
    public class TermRecognitionSettings : SettingsGroup, IDefaultValueAware
    {
        #region Public Settings

        private const string SettingEnableTwoLetterTermRecognition = "EnableTwoLetterTermRecognition";

        /// <summary>
        /// Returns the 'Two-letter language codes' setting
        /// </summary>
        public Setting<bool> EnableTwoLetterTermRecognition
        {
            get { return GetSetting<bool>(SettingEnableTwoLetterTermRecognition, DefaultValue_EnableTwoLetterTermRecognition); }
        }

        private const string SettingRepetitionThreshold = "RepetitionThreshold";

        /// <summary>
        /// Returns the 'Repetition threshold' setting
        /// </summary>
        public Setting<int> RepetitionThreshold
        {
            // Unlike the other four settings, this one is an integer, with a default of 10; its
            // value is not range-checked here.
            get { return GetSetting<int>(SettingRepetitionThreshold, DefaultValue_RepetitionThreshold); }
        }

        private const string SettingAllowOverlappingTerms = "AllowOverlappingTerms";

        /// <summary>
        /// Returns the 'Allow overlapping terms' setting
        /// </summary>
        public Setting<bool> AllowOverlappingTerms
        {
            get { return GetSetting<bool>(SettingAllowOverlappingTerms, DefaultValue_AllowOverlappingTerms); }
        }

        private const string SettingShowSynonyms = "ShowSynonyms";

        /// <summary>
        /// Returns the 'Show synonyms' setting
        /// </summary>
        public Setting<bool> ShowSynonyms
        {
            get { return GetSetting<bool>(SettingShowSynonyms, DefaultValue_ShowSynonyms); }
        }

        private const string SettingMatchCaseTerms = "MatchCaseTerms";

        /// <summary>
        /// Returns the 'Match case of terms' setting
        /// </summary>
        public Setting<bool> MatchCaseTerms
        {
            get { return GetSetting<bool>(SettingMatchCaseTerms, DefaultValue_MatchCaseTerms); }
        }
        #endregion

        #region Setting defaults

        private const bool DefaultValue_EnableTwoLetterTermRecognition = false;
        private const int DefaultValue_RepetitionThreshold = 10;
        private const bool DefaultValue_AllowOverlappingTerms = false;
        private const bool DefaultValue_ShowSynonyms = false;
        private const bool DefaultValue_MatchCaseTerms = false;

        /// <summary>
        /// Maps each of the five known ids to its boxed default constant. An unknown id yields
        /// null, so IsDefaultValue calls this only inside its matching cases, where the result is
        /// never null.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case SettingEnableTwoLetterTermRecognition: return DefaultValue_EnableTwoLetterTermRecognition;
                case SettingRepetitionThreshold: return DefaultValue_RepetitionThreshold;
                case SettingAllowOverlappingTerms: return DefaultValue_AllowOverlappingTerms;
                case SettingShowSynonyms: return DefaultValue_ShowSynonyms;
                case SettingMatchCaseTerms: return DefaultValue_MatchCaseTerms;
                default: return null;
            }
        }

        /// <summary>
        /// Compares the boxed default with the setting's current value through object.Equals, which
        /// compares boxed ints and bools by value. For example, a RepetitionThreshold of 10 gives
        /// true and 12 gives false, and a MatchCaseTerms of false gives true.
        /// </summary>
        public bool IsDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case SettingEnableTwoLetterTermRecognition: return GetDefaultValue(settingId).Equals(this.EnableTwoLetterTermRecognition.Value);
                case SettingRepetitionThreshold: return GetDefaultValue(settingId).Equals(this.RepetitionThreshold.Value);
                case SettingAllowOverlappingTerms: return GetDefaultValue(settingId).Equals(this.AllowOverlappingTerms.Value);
                case SettingShowSynonyms: return GetDefaultValue(settingId).Equals(this.ShowSynonyms.Value);
                case SettingMatchCaseTerms: return GetDefaultValue(settingId).Equals(this.MatchCaseTerms.Value);
                // An id not listed above reports false rather than true, so an unknown setting is
                // never treated as holding its default.
                default: return false;
            }
        }
        #endregion
    }
}
