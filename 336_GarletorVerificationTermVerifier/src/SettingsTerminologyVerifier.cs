/*
 * Holds the term verifier's options in memory and moves them to and from a settings bundle. The
 * constructor calls ResetToDefaults, so a new instance is usable before any bundle is read.
 * PopulateFromSettingsBundle then reads each option from the group, falling back to its default,
 * and SaveToSettingsBundle writes the current values back under the same keys. The default
 * constants are shared by all three methods, which keeps a fresh instance, a missing entry and an
 * unsaved default equal.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.Verification.TermVerifier
{
    /// <summary>
    /// The term verifier's settings, kept in the settings group "SettingsTermVerifier" of a project's or profile's
    /// bundle (the verifier belongs to no file type, so the configuration id is not used). Values equal to their
    /// defaults are not written.
    /// </summary>
    public class SettingsTerminologyVerifier : FileTypeSettingsBase
    {
        /// <summary>
        /// Both Populate and Save open the group by this name, and TermVerifierMain reports the
        /// same string as its SettingsId; a different name here would stop stored values from being
        /// found.
        /// </summary>
        private const string SettingsGroupId = "SettingsTermVerifier";
        /// <summary>
        /// Each key names one property's entry in the group; Populate and Save must use the same
        /// key for a property, or a saved value is not read back.
        /// </summary>
        private const string ForbiddenDefValuesSetting = "ForbiddenDefValues";
        private const string CheckForbiddenSetting = "CheckForbidden";
        private const string CheckNonUsageSetting = "CheckNonUsage";
        private const string CheckWithoutTargetSetting = "CheckWithoutTarget";
        private const string SearchDepthSetting = "SearchDepth";
        private const string MinimumMatchSetting = "MinimumMatch";
        private const string ExcludePerfectMatchSetting = "ExcludePerfectMatch";
        private const string IgnoreLockedContentSetting = "IgnoreLockedContent";
        private const string ExcludeExactMatchSetting = "ExcludeExactMatch";
        private const string ExcludeFuzzyMatchSetting = "ExcludeFuzzyMatch";
        private const string FuzzyValueSetting = "FuzzyValue";
        private const string SeverityForbiddenSetting = "SeverityForbidden";
        private const string SeverityNonUsageSetting = "SeverityNonUsage";
        private const string SeverityNoTargetSetting = "SeverityNoTarget";
        private const string EnabledSetting = "Enabled";
        private const string EnableTwoLetterTermRecognitionSetting = "EnableTwoLetterTermRecognition";

        // The defaults of the earlier settings group these settings replace.
        private const int DefaultSearchDepth = 200;
        /// <summary>
        /// TermVerifierMain drops search results whose score is below this, so at 70 a hit scoring
        /// 69 is skipped and one scoring 70 is kept.
        /// </summary>
        private const int DefaultMinimumMatch = 70;
        /// <summary>
        /// With ExcludeFuzzyMatch on, a segment pair is skipped when its match percent is at least
        /// this and below 100; at 99 only 99% matches are skipped.
        /// </summary>
        private const int DefaultFuzzyValue = 99;
        /// <summary>
        /// Locked segment pairs are skipped unless the user turns this off.
        /// </summary>
        private const bool DefaultIgnoreLockedContent = true;
        /// <summary>
        /// TermVerifierMain turns these integers into an ErrorLevel through Helper.GetSeverity, so
        /// the forbidden, non-usage and no-target checks start at three different stored values: 0,
        /// 1 and 2.
        /// </summary>
        private const int DefaultSeverityForbidden = 0;
        private const int DefaultSeverityNonUsage = 1;
        private const int DefaultSeverityNoTarget = 2;

        public SettingsTerminologyVerifier()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Replaced as a whole by ResetToDefaults and Populate; a target term counts as forbidden
        /// when one of its fields matches both PicklistName and PicklistValue of any entry.
        /// </summary>
        public List<ForbiddenDefinition> ForbiddenDefValues { get; private set; }
        public bool CheckForbidden { get; set; }
        public bool CheckNonUsage { get; set; }
        public bool CheckWithoutTarget { get; set; }
        /// <summary>
        /// Passed as the depth of each termbase search.
        /// </summary>
        public int SearchDepth { get; set; }
        public int MinimumMatch { get; set; }
        public bool ExcludePerfectMatch { get; set; }
        public bool ExcludeExactMatch { get; set; }
        public bool ExcludeFuzzyMatch { get; set; }
        public bool IgnoreLockedContent { get; set; }
        public int FuzzyValue { get; set; }
        public int SeverityForbidden { get; set; }
        public int SeverityNonUsage { get; set; }
        public int SeverityNoTarget { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Search results shorter than three characters are dropped unless this is true.
        /// </summary>
        public bool EnableTwoLetterTermRecognition { get; set; }

        /// <summary>
        /// A new list is assigned rather than the old one cleared, so a list handed out earlier
        /// keeps its entries.
        /// </summary>
        public override void ResetToDefaults()
        {
            ForbiddenDefValues = new List<ForbiddenDefinition>();
            CheckForbidden = false;
            CheckNonUsage = false;
            CheckWithoutTarget = false;
            SearchDepth = DefaultSearchDepth;
            MinimumMatch = DefaultMinimumMatch;
            ExcludePerfectMatch = false;
            ExcludeExactMatch = false;
            ExcludeFuzzyMatch = false;
            IgnoreLockedContent = DefaultIgnoreLockedContent;
            FuzzyValue = DefaultFuzzyValue;
            SeverityForbidden = DefaultSeverityForbidden;
            SeverityNonUsage = DefaultSeverityNonUsage;
            SeverityNoTarget = DefaultSeverityNoTarget;
            Enabled = false;
            EnableTwoLetterTermRecognition = false;
        }

        /// <summary>
        /// Each property is read with the same default ResetToDefaults gives it, so a missing entry
        /// yields the value a fresh instance has.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(SettingsGroupId);
            // A missing forbidden list comes back empty, not null, so callers can enumerate it
            // without a check.
            ForbiddenDefValues = GetSettingFromSettingsGroup(group, ForbiddenDefValuesSetting, new List<ForbiddenDefinition>());
            CheckForbidden = GetSettingFromSettingsGroup(group, CheckForbiddenSetting, false);
            CheckNonUsage = GetSettingFromSettingsGroup(group, CheckNonUsageSetting, false);
            CheckWithoutTarget = GetSettingFromSettingsGroup(group, CheckWithoutTargetSetting, false);
            SearchDepth = GetSettingFromSettingsGroup(group, SearchDepthSetting, DefaultSearchDepth);
            MinimumMatch = GetSettingFromSettingsGroup(group, MinimumMatchSetting, DefaultMinimumMatch);
            ExcludePerfectMatch = GetSettingFromSettingsGroup(group, ExcludePerfectMatchSetting, false);
            ExcludeExactMatch = GetSettingFromSettingsGroup(group, ExcludeExactMatchSetting, false);
            ExcludeFuzzyMatch = GetSettingFromSettingsGroup(group, ExcludeFuzzyMatchSetting, false);
            IgnoreLockedContent = GetSettingFromSettingsGroup(group, IgnoreLockedContentSetting, DefaultIgnoreLockedContent);
            FuzzyValue = GetSettingFromSettingsGroup(group, FuzzyValueSetting, DefaultFuzzyValue);
            SeverityForbidden = GetSettingFromSettingsGroup(group, SeverityForbiddenSetting, DefaultSeverityForbidden);
            SeverityNonUsage = GetSettingFromSettingsGroup(group, SeverityNonUsageSetting, DefaultSeverityNonUsage);
            SeverityNoTarget = GetSettingFromSettingsGroup(group, SeverityNoTargetSetting, DefaultSeverityNoTarget);
            Enabled = GetSettingFromSettingsGroup(group, EnabledSetting, false);
            EnableTwoLetterTermRecognition = GetSettingFromSettingsGroup(group, EnableTwoLetterTermRecognitionSetting, false);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(SettingsGroupId);
            // Unlike the other settings, the forbidden list is saved through SaveInGroup with no
            // default to compare against.
            SaveInGroup(group, ForbiddenDefValuesSetting, ForbiddenDefValues);
            // Each call passes the same default Populate reads with; if the two differed, a value
            // equal to the save default would not be written and would read back as the other
            // default.
            UpdateSettingInSettingsGroup(group, CheckForbiddenSetting, CheckForbidden, false);
            UpdateSettingInSettingsGroup(group, CheckNonUsageSetting, CheckNonUsage, false);
            UpdateSettingInSettingsGroup(group, CheckWithoutTargetSetting, CheckWithoutTarget, false);
            UpdateSettingInSettingsGroup(group, SearchDepthSetting, SearchDepth, DefaultSearchDepth);
            UpdateSettingInSettingsGroup(group, MinimumMatchSetting, MinimumMatch, DefaultMinimumMatch);
            UpdateSettingInSettingsGroup(group, ExcludePerfectMatchSetting, ExcludePerfectMatch, false);
            UpdateSettingInSettingsGroup(group, ExcludeExactMatchSetting, ExcludeExactMatch, false);
            UpdateSettingInSettingsGroup(group, ExcludeFuzzyMatchSetting, ExcludeFuzzyMatch, false);
            // With a default of true, saving true writes nothing here, and only false is stored.
            UpdateSettingInSettingsGroup(group, IgnoreLockedContentSetting, IgnoreLockedContent, DefaultIgnoreLockedContent);
            UpdateSettingInSettingsGroup(group, FuzzyValueSetting, FuzzyValue, DefaultFuzzyValue);
            UpdateSettingInSettingsGroup(group, SeverityForbiddenSetting, SeverityForbidden, DefaultSeverityForbidden);
            UpdateSettingInSettingsGroup(group, SeverityNonUsageSetting, SeverityNonUsage, DefaultSeverityNonUsage);
            UpdateSettingInSettingsGroup(group, SeverityNoTargetSetting, SeverityNoTarget, DefaultSeverityNoTarget);
            UpdateSettingInSettingsGroup(group, EnabledSetting, Enabled, false);
            UpdateSettingInSettingsGroup(group, EnableTwoLetterTermRecognitionSetting, EnableTwoLetterTermRecognition, false);
        }
    }
}
