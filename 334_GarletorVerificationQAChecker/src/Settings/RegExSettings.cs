/*
 * Holds the switch, the severity and the list of rules for the regular expression checks, and
 * loads or saves them in the settings group for a file type configuration id. The constructor runs
 * ResetToDefaults, which leaves the check off at Error with an empty rule list. The switch and
 * severity go through the base class getter and updater, while the rule list is read with
 * GetListFromSettingsGroup and written by the list's own SaveToSettingsGroup.
 */
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.QAChecker.Model;
using Garletor.Verification.QAChecker.RegEx;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// The regular expression checks: the rules and the level their findings are reported at.
    /// </summary>
    public class RegExSettings : AbstractQAVerificationSettings
    {
        private const bool DefaultCheckRegEx = false;
        private const int DefaultRegExSeverity = (int)QACheckerSeverity.Error;
        /// <summary>
        /// The array has zero elements, so the default rule list is empty. Any element would be
        /// passed through Clone before it goes into a list.
        /// </summary>
        private static readonly RegExRule[] DefaultRegExRules = new RegExRule[0];

        public RegExSettings()
        {
            ResetToDefaults();
        }

        public bool CheckRegEx { get; set; }

        public int RegExSeverity { get; set; }

        public CustomObservableList<RegExRule> RegExRules { get; set; }

        public override void ResetToDefaults()
        {
            CheckRegEx = DefaultCheckRegEx;
            RegExSeverity = DefaultRegExSeverity;
            RegExRules = new CustomObservableList<RegExRule>(DefaultRegExRules.Select(item => item.Clone()));
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            CheckRegEx = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckRegEx), DefaultCheckRegEx);
            RegExSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(RegExSeverity), DefaultRegExSeverity);
            // The defaults go through the same Clone projection as in ResetToDefaults, so a reset
            // and a load build their default list the same way.
            RegExRules = GetListFromSettingsGroup<CustomObservableList<RegExRule>, RegExRule>(settingsGroup, nameof(RegExRules), DefaultRegExRules.Select(item => item.Clone()));
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckRegEx), CheckRegEx, DefaultCheckRegEx);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(RegExSeverity), RegExSeverity, DefaultRegExSeverity);
            RegExRules.SaveToSettingsGroup(settingsGroup, nameof(RegExRules));
        }
    }
}
