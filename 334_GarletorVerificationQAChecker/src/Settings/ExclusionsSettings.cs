/*
 * Holds the settings that decide which segments the QA checks skip and whether the remaining
 * segments are all reported, as plain properties that start at the defaults declared at the top.
 * Values move between the properties and a settings group in three ways. ResetToDefaults assigns
 * the constants, PopulateFromSettingsBundle reads each setting by its property name with the
 * matching constant passed as the default, and SaveToSettingsBundle writes each one with that
 * constant passed along. The two string lists take a separate path, through
 * GetListFromSettingsGroup and the list's own SaveToSettingsGroup.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.QAChecker.Model;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// The segments the checks leave out: locked, confirmed, matched, repeated or identical segments, segments of given
    /// contexts and segments holding given strings; and whether every segment left in is reported.
    /// </summary>
    public class ExclusionsSettings : AbstractQAVerificationSettings
    {
        /// <summary>
        /// These defaults are shared by ResetToDefaults, the reads and the writes below. Changing
        /// one here changes what a fresh instance holds and the default passed when the setting is
        /// read.
        /// </summary>
        private const bool DefaultExcludePerfectMatchSegments = true;
        private const bool DefaultExcludeExactMatches = false;
        private const bool DefaultExcludeFuzzyMatches = false;
        private const int DefaultExcludeFuzzyMatchValue = 99;
        private const bool DefaultExcludeNewTrans = false;
        private const bool DefaultExcludeRepetition = false;
        private const bool DefaultExcludeConfirmed = false;
        /// <summary>
        /// True, like DefaultExcludePerfectMatchSegments; these are the only two boolean defaults
        /// set to true.
        /// </summary>
        private const bool DefaultExcludeLocked = true;
        private const bool DefaultExcludeIdentical = false;
        private const bool DefaultElementContextExclusion = false;
        private const bool DefaultExclusionStringUntranslated = false;
        private const bool DefaultExclusionStringIdentical = false;
        private const bool DefaultExclusionStringIgnoreCase = false;
        private const bool DefaultExclusionStringRegEx = false;
        private const bool DefaultReportAllNonExcluded = false;
        /// <summary>
        /// Severity is held as the int value of the QACheckerSeverity member rather than as the
        /// enum, so it is read and written as an int.
        /// </summary>
        private const int DefaultReportAllNonExcludedSeverity = (int)QACheckerSeverity.Information;
        /// <summary>
        /// Empty arrays, so when no list is saved in the group, both exclusion lists start with no
        /// entries.
        /// </summary>
        private static readonly string[] DefaultElementContextExclusionValue = new string[0];
        private static readonly string[] DefaultExclusionStringValue = new string[0];

        public ExclusionsSettings()
        {
            // Runs in the constructor so that every property, including both lists, is set before
            // any load or save. SaveToSettingsBundle calls methods on the lists, so they must not
            // be null.
            ResetToDefaults();
        }

        public bool ExcludePerfectMatchSegments { get; set; }

        public bool ExcludeExactMatches { get; set; }

        public bool ExcludeFuzzyMatches { get; set; }

        public int ExcludeFuzzyMatchValue { get; set; }

        public bool ExcludeNewTrans { get; set; }

        public bool ExcludeRepetition { get; set; }

        public bool ExcludeConfirmed { get; set; }

        public bool ExcludeLocked { get; set; }

        public bool ExcludeIdentical { get; set; }

        public bool ElementContextExclusion { get; set; }

        public bool ExclusionStringUntranslated { get; set; }

        public bool ExclusionStringIdentical { get; set; }

        public bool ExclusionStringIgnoreCase { get; set; }

        public bool ExclusionStringRegEx { get; set; }

        public bool ReportAllNonExcluded { get; set; }

        public int ReportAllNonExcludedSeverity { get; set; }

        /// <summary>
        /// ResetToDefaults and PopulateFromSettingsBundle replace this list rather than clearing
        /// it, so code holding the old list object will not see the later values.
        /// </summary>
        public ObservableList<string> ElementContextExclusionValue { get; set; }

        public ObservableList<string> ExclusionStringValue { get; set; }

        public override void ResetToDefaults()
        {
            ExcludePerfectMatchSegments = DefaultExcludePerfectMatchSegments;
            ExcludeExactMatches = DefaultExcludeExactMatches;
            ExcludeFuzzyMatches = DefaultExcludeFuzzyMatches;
            ExcludeFuzzyMatchValue = DefaultExcludeFuzzyMatchValue;
            ExcludeNewTrans = DefaultExcludeNewTrans;
            ExcludeRepetition = DefaultExcludeRepetition;
            ExcludeConfirmed = DefaultExcludeConfirmed;
            ExcludeLocked = DefaultExcludeLocked;
            ExcludeIdentical = DefaultExcludeIdentical;
            ElementContextExclusion = DefaultElementContextExclusion;
            ExclusionStringUntranslated = DefaultExclusionStringUntranslated;
            ExclusionStringIdentical = DefaultExclusionStringIdentical;
            ExclusionStringIgnoreCase = DefaultExclusionStringIgnoreCase;
            ExclusionStringRegEx = DefaultExclusionStringRegEx;
            ReportAllNonExcluded = DefaultReportAllNonExcluded;
            ReportAllNonExcludedSeverity = DefaultReportAllNonExcludedSeverity;
            // A new list object is created on each reset, so two instances never share one list.
            ElementContextExclusionValue = new ObservableList<string>(DefaultElementContextExclusionValue);
            ExclusionStringValue = new ObservableList<string>(DefaultExclusionStringValue);
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The configuration id is used as the settings group id; null selects the QA checker's
            // group.
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            // Each key comes from nameof, so renaming a property changes its key, and a value
            // saved under the old name is no longer read back.
            ExcludePerfectMatchSegments = GetSettingFromSettingsGroup(settingsGroup, nameof(ExcludePerfectMatchSegments), DefaultExcludePerfectMatchSegments);
            ExcludeExactMatches = GetSettingFromSettingsGroup(settingsGroup, nameof(ExcludeExactMatches), DefaultExcludeExactMatches);
            ExcludeFuzzyMatches = GetSettingFromSettingsGroup(settingsGroup, nameof(ExcludeFuzzyMatches), DefaultExcludeFuzzyMatches);
            ExcludeFuzzyMatchValue = GetSettingFromSettingsGroup(settingsGroup, nameof(ExcludeFuzzyMatchValue), DefaultExcludeFuzzyMatchValue);
            ExcludeNewTrans = GetSettingFromSettingsGroup(settingsGroup, nameof(ExcludeNewTrans), DefaultExcludeNewTrans);
            ExcludeRepetition = GetSettingFromSettingsGroup(settingsGroup, nameof(ExcludeRepetition), DefaultExcludeRepetition);
            ExcludeConfirmed = GetSettingFromSettingsGroup(settingsGroup, nameof(ExcludeConfirmed), DefaultExcludeConfirmed);
            ExcludeLocked = GetSettingFromSettingsGroup(settingsGroup, nameof(ExcludeLocked), DefaultExcludeLocked);
            ExcludeIdentical = GetSettingFromSettingsGroup(settingsGroup, nameof(ExcludeIdentical), DefaultExcludeIdentical);
            ElementContextExclusion = GetSettingFromSettingsGroup(settingsGroup, nameof(ElementContextExclusion), DefaultElementContextExclusion);
            ExclusionStringUntranslated = GetSettingFromSettingsGroup(settingsGroup, nameof(ExclusionStringUntranslated), DefaultExclusionStringUntranslated);
            ExclusionStringIdentical = GetSettingFromSettingsGroup(settingsGroup, nameof(ExclusionStringIdentical), DefaultExclusionStringIdentical);
            ExclusionStringIgnoreCase = GetSettingFromSettingsGroup(settingsGroup, nameof(ExclusionStringIgnoreCase), DefaultExclusionStringIgnoreCase);
            ExclusionStringRegEx = GetSettingFromSettingsGroup(settingsGroup, nameof(ExclusionStringRegEx), DefaultExclusionStringRegEx);
            // The report flag and its severity are read separately, so a saved severity is kept
            // even while ReportAllNonExcluded is off.
            ReportAllNonExcluded = GetSettingFromSettingsGroup(settingsGroup, nameof(ReportAllNonExcluded), DefaultReportAllNonExcluded);
            ReportAllNonExcludedSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(ReportAllNonExcludedSeverity), DefaultReportAllNonExcludedSeverity);
            // A list is read only when the group holds a setting under its name. Otherwise it
            // becomes a new list built from the empty default array.
            ElementContextExclusionValue = GetListFromSettingsGroup<ObservableList<string>, string>(settingsGroup, nameof(ElementContextExclusionValue), DefaultElementContextExclusionValue);
            ExclusionStringValue = GetListFromSettingsGroup<ObservableList<string>, string>(settingsGroup, nameof(ExclusionStringValue), DefaultExclusionStringValue);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            // Every scalar is written with its default constant, under the same names and in the
            // same order as the reads above. A setting added to one method must be added to the
            // others with the same key.
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExcludePerfectMatchSegments), ExcludePerfectMatchSegments, DefaultExcludePerfectMatchSegments);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExcludeExactMatches), ExcludeExactMatches, DefaultExcludeExactMatches);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExcludeFuzzyMatches), ExcludeFuzzyMatches, DefaultExcludeFuzzyMatches);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExcludeFuzzyMatchValue), ExcludeFuzzyMatchValue, DefaultExcludeFuzzyMatchValue);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExcludeNewTrans), ExcludeNewTrans, DefaultExcludeNewTrans);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExcludeRepetition), ExcludeRepetition, DefaultExcludeRepetition);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExcludeConfirmed), ExcludeConfirmed, DefaultExcludeConfirmed);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExcludeLocked), ExcludeLocked, DefaultExcludeLocked);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExcludeIdentical), ExcludeIdentical, DefaultExcludeIdentical);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ElementContextExclusion), ElementContextExclusion, DefaultElementContextExclusion);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExclusionStringUntranslated), ExclusionStringUntranslated, DefaultExclusionStringUntranslated);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExclusionStringIdentical), ExclusionStringIdentical, DefaultExclusionStringIdentical);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExclusionStringIgnoreCase), ExclusionStringIgnoreCase, DefaultExclusionStringIgnoreCase);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExclusionStringRegEx), ExclusionStringRegEx, DefaultExclusionStringRegEx);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ReportAllNonExcluded), ReportAllNonExcluded, DefaultReportAllNonExcluded);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ReportAllNonExcludedSeverity), ReportAllNonExcludedSeverity, DefaultReportAllNonExcludedSeverity);
            // Each list writes itself whole, with no default to compare against.
            ElementContextExclusionValue.SaveToSettingsGroup(settingsGroup, nameof(ElementContextExclusionValue));
            ExclusionStringValue.SaveToSettingsGroup(settingsGroup, nameof(ExclusionStringValue));
        }
    }
}
