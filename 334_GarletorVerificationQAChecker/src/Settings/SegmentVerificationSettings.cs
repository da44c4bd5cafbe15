/*
 * Holds the checks on a whole segment (untranslated, identical to its source, target shorter or
 * longer, and forbidden characters) with their severities and the numbers and options they use.
 * The constructor runs ResetToDefaults, so a new instance has only the untranslated check on, at
 * Warning. PopulateFromSettingsBundle and SaveToSettingsBundle fetch the settings group for the
 * file type configuration id. They then read or write all seventeen properties under their own
 * names, with the matching constant as the default.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.QAChecker.Model;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// The checks of each segment as a whole: untranslated, identical to its source, much shorter or longer than its
    /// source, and forbidden characters in the target.
    /// </summary>
    public class SegmentVerificationSettings : AbstractQAVerificationSettings
    {
        /// <summary>
        /// This is the only switch set to true by default; the other four switches default to
        /// false.
        /// </summary>
        private const bool DefaultCheckUntranslatedSegments = true;
        private const int DefaultCheckUntranslatedSeverity = (int)QACheckerSeverity.Warning;
        private const bool DefaultCheckIdenticalSegments = false;
        /// <summary>
        /// The identical segments check defaults to Error, and its two ignore options both default
        /// to false.
        /// </summary>
        private const int DefaultCheckIdenticalSegmentsSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultIdenticalSegmentsIgnoreTags = false;
        private const bool DefaultIdenticalSegmentsIgnoreCase = false;
        private const bool DefaultCheckTargetShorter = false;
        /// <summary>
        /// ShorterByValue and LongerByValue both default to 50 and are plain ints. Nothing in this
        /// class bounds them, so zero or negative values would be stored and loaded as given.
        /// </summary>
        private const int DefaultShorterByValue = 50;
        private const int DefaultCheckTargetShorterSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultCheckTargetLonger = false;
        private const int DefaultLongerByValue = 50;
        /// <summary>
        /// The longer check defaults to Information while the shorter check defaults to Error.
        /// </summary>
        private const int DefaultCheckTargetLongerSeverity = (int)QACheckerSeverity.Information;
        /// <summary>
        /// MinimalWordCountValue, defaulting to 2, and DiffUnitWord, defaulting to false, have no
        /// switch or severity of their own here; they are reset, read and saved like the others.
        /// </summary>
        private const int DefaultMinimalWordCountValue = 2;
        private const bool DefaultDiffUnitWord = false;
        private const bool DefaultCheckForbiddenChar = false;
        /// <summary>
        /// The forbidden characters are held as one string setting, in the same way
        /// PunctuationSettings holds its spacing characters.
        /// </summary>
        private const string DefaultForbiddenCharsValue = "";
        private const int DefaultForbiddenCharsSeverity = (int)QACheckerSeverity.Warning;

        /// <summary>
        /// Running ResetToDefaults here gives ForbiddenCharsValue its constant rather than null and
        /// turns the untranslated check on.
        /// </summary>
        public SegmentVerificationSettings()
        {
            ResetToDefaults();
        }

        public bool CheckUntranslatedSegments { get; set; }

        public int CheckUntranslatedSeverity { get; set; }

        public bool CheckIdenticalSegments { get; set; }

        public int CheckIdenticalSegmentsSeverity { get; set; }

        /// <summary>
        /// Options of the identical segments check. Each has its own key, so both are saved even
        /// while CheckIdenticalSegments is off.
        /// </summary>
        public bool IdenticalSegmentsIgnoreTags { get; set; }

        public bool IdenticalSegmentsIgnoreCase { get; set; }

        public bool CheckTargetShorter { get; set; }

        /// <summary>
        /// Plain int with no range check; it is saved and loaded under the key ShorterByValue.
        /// </summary>
        public int ShorterByValue { get; set; }

        public int CheckTargetShorterSeverity { get; set; }

        public bool CheckTargetLonger { get; set; }

        /// <summary>
        /// Separate from ShorterByValue, so the two limits can differ even though both default to
        /// 50.
        /// </summary>
        public int LongerByValue { get; set; }

        public int CheckTargetLongerSeverity { get; set; }

        /// <summary>
        /// Not paired with any switch in this class; it is kept whether or not the shorter or
        /// longer checks are on.
        /// </summary>
        public int MinimalWordCountValue { get; set; }

        public bool DiffUnitWord { get; set; }

        public bool CheckForbiddenChar { get; set; }

        /// <summary>
        /// Stored as one string, so any splitting into separate characters is left to the code that
        /// reads this property.
        /// </summary>
        public string ForbiddenCharsValue { get; set; }

        public int ForbiddenCharsSeverity { get; set; }

        /// <summary>
        /// Restores all seventeen properties. A new setting has to be added here and in both bundle
        /// methods with the same constant, or a reset and a load would give it different values.
        /// </summary>
        public override void ResetToDefaults()
        {
            CheckUntranslatedSegments = DefaultCheckUntranslatedSegments;
            CheckUntranslatedSeverity = DefaultCheckUntranslatedSeverity;
            CheckIdenticalSegments = DefaultCheckIdenticalSegments;
            CheckIdenticalSegmentsSeverity = DefaultCheckIdenticalSegmentsSeverity;
            IdenticalSegmentsIgnoreTags = DefaultIdenticalSegmentsIgnoreTags;
            IdenticalSegmentsIgnoreCase = DefaultIdenticalSegmentsIgnoreCase;
            CheckTargetShorter = DefaultCheckTargetShorter;
            ShorterByValue = DefaultShorterByValue;
            CheckTargetShorterSeverity = DefaultCheckTargetShorterSeverity;
            CheckTargetLonger = DefaultCheckTargetLonger;
            LongerByValue = DefaultLongerByValue;
            CheckTargetLongerSeverity = DefaultCheckTargetLongerSeverity;
            MinimalWordCountValue = DefaultMinimalWordCountValue;
            DiffUnitWord = DefaultDiffUnitWord;
            CheckForbiddenChar = DefaultCheckForbiddenChar;
            ForbiddenCharsValue = DefaultForbiddenCharsValue;
            ForbiddenCharsSeverity = DefaultForbiddenCharsSeverity;
        }

        /// <summary>
        /// Reads all seventeen properties from the group for fileTypeConfigurationId, each with the
        /// constant that ResetToDefaults uses as its default.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            CheckUntranslatedSegments = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckUntranslatedSegments), DefaultCheckUntranslatedSegments);
            CheckUntranslatedSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckUntranslatedSeverity), DefaultCheckUntranslatedSeverity);
            CheckIdenticalSegments = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckIdenticalSegments), DefaultCheckIdenticalSegments);
            CheckIdenticalSegmentsSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckIdenticalSegmentsSeverity), DefaultCheckIdenticalSegmentsSeverity);
            IdenticalSegmentsIgnoreTags = GetSettingFromSettingsGroup(settingsGroup, nameof(IdenticalSegmentsIgnoreTags), DefaultIdenticalSegmentsIgnoreTags);
            IdenticalSegmentsIgnoreCase = GetSettingFromSettingsGroup(settingsGroup, nameof(IdenticalSegmentsIgnoreCase), DefaultIdenticalSegmentsIgnoreCase);
            CheckTargetShorter = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckTargetShorter), DefaultCheckTargetShorter);
            // The size limits are read as ints under their property names, just like the
            // severities.
            ShorterByValue = GetSettingFromSettingsGroup(settingsGroup, nameof(ShorterByValue), DefaultShorterByValue);
            CheckTargetShorterSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckTargetShorterSeverity), DefaultCheckTargetShorterSeverity);
            CheckTargetLonger = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckTargetLonger), DefaultCheckTargetLonger);
            LongerByValue = GetSettingFromSettingsGroup(settingsGroup, nameof(LongerByValue), DefaultLongerByValue);
            CheckTargetLongerSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckTargetLongerSeverity), DefaultCheckTargetLongerSeverity);
            MinimalWordCountValue = GetSettingFromSettingsGroup(settingsGroup, nameof(MinimalWordCountValue), DefaultMinimalWordCountValue);
            DiffUnitWord = GetSettingFromSettingsGroup(settingsGroup, nameof(DiffUnitWord), DefaultDiffUnitWord);
            CheckForbiddenChar = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckForbiddenChar), DefaultCheckForbiddenChar);
            ForbiddenCharsValue = GetSettingFromSettingsGroup(settingsGroup, nameof(ForbiddenCharsValue), DefaultForbiddenCharsValue);
            ForbiddenCharsSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(ForbiddenCharsSeverity), DefaultForbiddenCharsSeverity);
        }

        /// <summary>
        /// Writes every value, including the options of checks that are switched off, under the
        /// same nameof keys the load reads.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckUntranslatedSegments), CheckUntranslatedSegments, DefaultCheckUntranslatedSegments);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckUntranslatedSeverity), CheckUntranslatedSeverity, DefaultCheckUntranslatedSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckIdenticalSegments), CheckIdenticalSegments, DefaultCheckIdenticalSegments);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckIdenticalSegmentsSeverity), CheckIdenticalSegmentsSeverity, DefaultCheckIdenticalSegmentsSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(IdenticalSegmentsIgnoreTags), IdenticalSegmentsIgnoreTags, DefaultIdenticalSegmentsIgnoreTags);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(IdenticalSegmentsIgnoreCase), IdenticalSegmentsIgnoreCase, DefaultIdenticalSegmentsIgnoreCase);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckTargetShorter), CheckTargetShorter, DefaultCheckTargetShorter);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ShorterByValue), ShorterByValue, DefaultShorterByValue);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckTargetShorterSeverity), CheckTargetShorterSeverity, DefaultCheckTargetShorterSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckTargetLonger), CheckTargetLonger, DefaultCheckTargetLonger);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(LongerByValue), LongerByValue, DefaultLongerByValue);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckTargetLongerSeverity), CheckTargetLongerSeverity, DefaultCheckTargetLongerSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(MinimalWordCountValue), MinimalWordCountValue, DefaultMinimalWordCountValue);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(DiffUnitWord), DiffUnitWord, DefaultDiffUnitWord);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckForbiddenChar), CheckForbiddenChar, DefaultCheckForbiddenChar);
            // The forbidden character string is written as is, with its default passed alongside.
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ForbiddenCharsValue), ForbiddenCharsValue, DefaultForbiddenCharsValue);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ForbiddenCharsSeverity), ForbiddenCharsSeverity, DefaultForbiddenCharsSeverity);
        }
    }
}
