/*
 * Holds the settings for the inconsistency, repeated-word and unedited-segment checks: an on/off
 * flag per check, its options, and three int severities. Values pass through the same three routes
 * as the other sections. ResetToDefaults assigns the constants, PopulateFromSettingsBundle reads
 * each setting by property name with its constant as the default, and SaveToSettingsBundle writes
 * each one with its constant. This section has no list settings, so every value is a scalar.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.QAChecker.Model;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// The checks across segments and within a target: the same source translated differently, a word repeated, and
    /// translations taken from a match and not edited.
    /// </summary>
    public class InconsistenciesSettings : AbstractQAVerificationSettings
    {
        /// <summary>
        /// DefaultUneditedConfirmed is the only default set to true; each of the three checks
        /// starts switched off.
        /// </summary>
        private const bool DefaultCheckInconsistencies = false;
        /// <summary>
        /// Each of the three severities defaults to QACheckerSeverity.Error, kept as the enum's int
        /// value.
        /// </summary>
        private const int DefaultCheckInconsistenciesSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultInconsistenciesIgnoreCase = false;
        private const bool DefaultInconsistenciesIgnoreTags = false;
        private const bool DefaultCheckRepeatedWords = false;
        private const int DefaultCheckRepeatedWordSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultRepeatedWordsIgnoreCase = false;
        private const bool DefaultRepeatedWordsIgnoreNumbers = false;
        private const bool DefaultUneditedSegments = false;
        private const bool DefaultUneditedSegmentsSelectedFuzzyOnly = false;
        private const bool DefaultUneditedConfirmed = true;
        /// <summary>
        /// This is the only decimal setting in the section. The M suffix makes the constant a
        /// decimal, so the read and write calls for UneditedConfirmedLevel receive a decimal
        /// default that matches the property's type.
        /// </summary>
        private const decimal DefaultUneditedConfirmedLevel = 99M;
        private const int DefaultUneditedConfirmedSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultUneditedNotConfirmed = false;

        public InconsistenciesSettings()
        {
            // Every property gets its default at construction, so an instance that is never loaded
            // holds the constants above.
            ResetToDefaults();
        }

        public bool CheckInconsistencies { get; set; }

        /// <summary>
        /// An int holding a QACheckerSeverity value; the enum type itself is not stored.
        /// </summary>
        public int CheckInconsistenciesSeverity { get; set; }

        public bool InconsistenciesIgnoreCase { get; set; }

        public bool InconsistenciesIgnoreTags { get; set; }

        public bool CheckRepeatedWords { get; set; }

        public int CheckRepeatedWordSeverity { get; set; }

        public bool RepeatedWordsIgnoreCase { get; set; }

        public bool RepeatedWordsIgnoreNumbers { get; set; }

        /// <summary>
        /// The unedited-segment options that follow are read and saved on their own, whatever this
        /// flag holds.
        /// </summary>
        public bool UneditedSegments { get; set; }

        public bool UneditedSegmentsSelectedFuzzyOnly { get; set; }

        public bool UneditedConfirmed { get; set; }

        public decimal UneditedConfirmedLevel { get; set; }

        public int UneditedConfirmedSeverity { get; set; }

        public bool UneditedNotConfirmed { get; set; }

        /// <summary>
        /// Assigns every property in the order it is declared. A new setting needs a line here as
        /// well as in both methods below; otherwise a reset would keep its old value.
        /// </summary>
        public override void ResetToDefaults()
        {
            CheckInconsistencies = DefaultCheckInconsistencies;
            CheckInconsistenciesSeverity = DefaultCheckInconsistenciesSeverity;
            InconsistenciesIgnoreCase = DefaultInconsistenciesIgnoreCase;
            InconsistenciesIgnoreTags = DefaultInconsistenciesIgnoreTags;
            CheckRepeatedWords = DefaultCheckRepeatedWords;
            CheckRepeatedWordSeverity = DefaultCheckRepeatedWordSeverity;
            RepeatedWordsIgnoreCase = DefaultRepeatedWordsIgnoreCase;
            RepeatedWordsIgnoreNumbers = DefaultRepeatedWordsIgnoreNumbers;
            UneditedSegments = DefaultUneditedSegments;
            UneditedSegmentsSelectedFuzzyOnly = DefaultUneditedSegmentsSelectedFuzzyOnly;
            UneditedConfirmed = DefaultUneditedConfirmed;
            UneditedConfirmedLevel = DefaultUneditedConfirmedLevel;
            UneditedConfirmedSeverity = DefaultUneditedConfirmedSeverity;
            UneditedNotConfirmed = DefaultUneditedNotConfirmed;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The id names the settings group; GetSettingsGroup picks the QA checker's group when
            // it is null.
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            // Keys come from nameof, so each stored setting is named exactly as its property.
            // Renaming a property moves its key and leaves earlier saved values unread.
            CheckInconsistencies = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckInconsistencies), DefaultCheckInconsistencies);
            CheckInconsistenciesSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckInconsistenciesSeverity), DefaultCheckInconsistenciesSeverity);
            InconsistenciesIgnoreCase = GetSettingFromSettingsGroup(settingsGroup, nameof(InconsistenciesIgnoreCase), DefaultInconsistenciesIgnoreCase);
            InconsistenciesIgnoreTags = GetSettingFromSettingsGroup(settingsGroup, nameof(InconsistenciesIgnoreTags), DefaultInconsistenciesIgnoreTags);
            CheckRepeatedWords = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckRepeatedWords), DefaultCheckRepeatedWords);
            CheckRepeatedWordSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckRepeatedWordSeverity), DefaultCheckRepeatedWordSeverity);
            RepeatedWordsIgnoreCase = GetSettingFromSettingsGroup(settingsGroup, nameof(RepeatedWordsIgnoreCase), DefaultRepeatedWordsIgnoreCase);
            RepeatedWordsIgnoreNumbers = GetSettingFromSettingsGroup(settingsGroup, nameof(RepeatedWordsIgnoreNumbers), DefaultRepeatedWordsIgnoreNumbers);
            UneditedSegments = GetSettingFromSettingsGroup(settingsGroup, nameof(UneditedSegments), DefaultUneditedSegments);
            UneditedSegmentsSelectedFuzzyOnly = GetSettingFromSettingsGroup(settingsGroup, nameof(UneditedSegmentsSelectedFuzzyOnly), DefaultUneditedSegmentsSelectedFuzzyOnly);
            // The confirmed and not-confirmed options are read as separate flags, so both can be
            // on at once.
            UneditedConfirmed = GetSettingFromSettingsGroup(settingsGroup, nameof(UneditedConfirmed), DefaultUneditedConfirmed);
            UneditedConfirmedLevel = GetSettingFromSettingsGroup(settingsGroup, nameof(UneditedConfirmedLevel), DefaultUneditedConfirmedLevel);
            // Read independently of UneditedConfirmed, so a stored severity survives while that
            // flag is off.
            UneditedConfirmedSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(UneditedConfirmedSeverity), DefaultUneditedConfirmedSeverity);
            UneditedNotConfirmed = GetSettingFromSettingsGroup(settingsGroup, nameof(UneditedNotConfirmed), DefaultUneditedNotConfirmed);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            // Each write passes the same constant as the matching read above, so a change to a
            // default applies in both directions.
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckInconsistencies), CheckInconsistencies, DefaultCheckInconsistencies);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckInconsistenciesSeverity), CheckInconsistenciesSeverity, DefaultCheckInconsistenciesSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(InconsistenciesIgnoreCase), InconsistenciesIgnoreCase, DefaultInconsistenciesIgnoreCase);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(InconsistenciesIgnoreTags), InconsistenciesIgnoreTags, DefaultInconsistenciesIgnoreTags);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckRepeatedWords), CheckRepeatedWords, DefaultCheckRepeatedWords);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckRepeatedWordSeverity), CheckRepeatedWordSeverity, DefaultCheckRepeatedWordSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(RepeatedWordsIgnoreCase), RepeatedWordsIgnoreCase, DefaultRepeatedWordsIgnoreCase);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(RepeatedWordsIgnoreNumbers), RepeatedWordsIgnoreNumbers, DefaultRepeatedWordsIgnoreNumbers);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(UneditedSegments), UneditedSegments, DefaultUneditedSegments);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(UneditedSegmentsSelectedFuzzyOnly), UneditedSegmentsSelectedFuzzyOnly, DefaultUneditedSegmentsSelectedFuzzyOnly);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(UneditedConfirmed), UneditedConfirmed, DefaultUneditedConfirmed);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(UneditedConfirmedLevel), UneditedConfirmedLevel, DefaultUneditedConfirmedLevel);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(UneditedConfirmedSeverity), UneditedConfirmedSeverity, DefaultUneditedConfirmedSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(UneditedNotConfirmed), UneditedNotConfirmed, DefaultUneditedNotConfirmed);
        }
    }
}
