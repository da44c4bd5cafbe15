/*
 * Holds the punctuation switches for a target, each with an integer severity, plus three extra
 * options: a string of characters for the spacing check, a French spacing flag and a flag for
 * three dots. The constructor runs ResetToDefaults, so a fresh instance has every switch off, the
 * character string set to ":!?;" and each severity at its default level.
 * PopulateFromSettingsBundle and SaveToSettingsBundle first fetch the settings group for the given
 * file type configuration id. They then read or write all twenty-one properties, each under its
 * own property name and with the matching constant as the default.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Verification.QAChecker.Model;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// The punctuation checks of a target: end punctuation, Spanish opening marks, spaces before punctuation, several
    /// spaces or dots, a space at the end, capitals and brackets.
    /// </summary>
    public class PunctuationSettings : AbstractQAVerificationSettings
    {
        /// <summary>
        /// All nine checks and both extra flags default to false. Seven of the nine severities
        /// default to Error; only the multiple spaces and multiple dots checks default to
        /// Information.
        /// </summary>
        private const bool DefaultCheckPunctuationDifferences = false;
        private const int DefaultCheckPunctuationDiffSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultCheckSpanishPunctuation = false;
        private const int DefaultCheckSpanishPuncSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultCheckPunctuationSpace = false;
        /// <summary>
        /// The default set for the spacing check is four characters: colon, exclamation mark,
        /// question mark and semicolon. They are held in one string rather than a list, so they are
        /// read and saved as a single setting.
        /// </summary>
        private const string DefaultPunctuationSpaceCharsValue = ":!?;";
        /// <summary>
        /// Like Ignore3Dots, this flag has no severity of its own; it is set, read and saved next
        /// to the spacing check's other values.
        /// </summary>
        private const bool DefaultPunctuationSpacesFrench = false;
        private const int DefaultCheckPunctuationSpaceSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultCheckMultipleSpaces = false;
        /// <summary>
        /// The multiple spaces check is one of the two that default to Information rather than
        /// Error.
        /// </summary>
        private const int DefaultCheckMultipleSpaceSeverity = (int)QACheckerSeverity.Information;
        private const bool DefaultCheckMultipleDots = false;
        /// <summary>
        /// Ignore3Dots sits between CheckMultipleDots and its severity in every method below, and
        /// defaults to false like every other flag here.
        /// </summary>
        private const bool DefaultIgnore3Dots = false;
        private const int DefaultCheckMultipleDotSeverity = (int)QACheckerSeverity.Information;
        /// <summary>
        /// ExtraEndSpace lacks the Check prefix used by the other switches, but its key is still
        /// its property name, so renaming it to match the others would change the stored key.
        /// </summary>
        private const bool DefaultExtraEndSpace = false;
        private const int DefaultCheckExtraEndSpaceSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultCheckInitialCaps = false;
        private const int DefaultCheckInitialCapsSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultCheckGlobalCaps = false;
        private const int DefaultCheckGlobalCapsSeverity = (int)QACheckerSeverity.Error;
        private const bool DefaultCheckBrackets = false;
        private const int DefaultCheckBracketsSeverity = (int)QACheckerSeverity.Error;

        /// <summary>
        /// Running ResetToDefaults here gives the string property its ":!?;" default instead of
        /// null.
        /// </summary>
        public PunctuationSettings()
        {
            ResetToDefaults();
        }

        public bool CheckPunctuationDifferences { get; set; }

        /// <summary>
        /// The severity names are shortened unevenly (Diff, Punc, MultipleSpace, MultipleDot).
        /// Because keys come from nameof, these exact spellings are the stored keys and must not be
        /// tidied without losing saved values.
        /// </summary>
        public int CheckPunctuationDiffSeverity { get; set; }

        public bool CheckSpanishPunctuation { get; set; }

        public int CheckSpanishPuncSeverity { get; set; }

        public bool CheckPunctuationSpace { get; set; }

        /// <summary>
        /// Holds the characters as one plain string; no code in this class splits, trims or
        /// validates it, and a null or empty value is kept as given.
        /// </summary>
        public string PunctuationSpaceCharsValue { get; set; }

        public bool PunctuationSpacesFrench { get; set; }

        public int CheckPunctuationSpaceSeverity { get; set; }

        public bool CheckMultipleSpaces { get; set; }

        public int CheckMultipleSpaceSeverity { get; set; }

        public bool CheckMultipleDots { get; set; }

        /// <summary>
        /// Ignore3Dots is stored under its own key whether or not CheckMultipleDots is on.
        /// </summary>
        public bool Ignore3Dots { get; set; }

        public int CheckMultipleDotSeverity { get; set; }

        public bool ExtraEndSpace { get; set; }

        public int CheckExtraEndSpaceSeverity { get; set; }

        public bool CheckInitialCaps { get; set; }

        public int CheckInitialCapsSeverity { get; set; }

        public bool CheckGlobalCaps { get; set; }

        public int CheckGlobalCapsSeverity { get; set; }

        public bool CheckBrackets { get; set; }

        /// <summary>
        /// Each check has a switch and a severity, and the severity is saved even while its switch
        /// is off.
        /// </summary>
        public int CheckBracketsSeverity { get; set; }

        /// <summary>
        /// Restores all twenty-one properties. A new setting has to be added here, in
        /// PopulateFromSettingsBundle and in SaveToSettingsBundle, each time with the same
        /// constant, or a reset, a load and a save would disagree on its value.
        /// </summary>
        public override void ResetToDefaults()
        {
            CheckPunctuationDifferences = DefaultCheckPunctuationDifferences;
            CheckPunctuationDiffSeverity = DefaultCheckPunctuationDiffSeverity;
            CheckSpanishPunctuation = DefaultCheckSpanishPunctuation;
            CheckSpanishPuncSeverity = DefaultCheckSpanishPuncSeverity;
            CheckPunctuationSpace = DefaultCheckPunctuationSpace;
            PunctuationSpaceCharsValue = DefaultPunctuationSpaceCharsValue;
            PunctuationSpacesFrench = DefaultPunctuationSpacesFrench;
            CheckPunctuationSpaceSeverity = DefaultCheckPunctuationSpaceSeverity;
            CheckMultipleSpaces = DefaultCheckMultipleSpaces;
            CheckMultipleSpaceSeverity = DefaultCheckMultipleSpaceSeverity;
            CheckMultipleDots = DefaultCheckMultipleDots;
            Ignore3Dots = DefaultIgnore3Dots;
            CheckMultipleDotSeverity = DefaultCheckMultipleDotSeverity;
            ExtraEndSpace = DefaultExtraEndSpace;
            CheckExtraEndSpaceSeverity = DefaultCheckExtraEndSpaceSeverity;
            CheckInitialCaps = DefaultCheckInitialCaps;
            CheckInitialCapsSeverity = DefaultCheckInitialCapsSeverity;
            CheckGlobalCaps = DefaultCheckGlobalCaps;
            CheckGlobalCapsSeverity = DefaultCheckGlobalCapsSeverity;
            CheckBrackets = DefaultCheckBrackets;
            CheckBracketsSeverity = DefaultCheckBracketsSeverity;
        }

        /// <summary>
        /// Reads every property from the group found for fileTypeConfigurationId. Each read passes
        /// the same constant that ResetToDefaults uses, so a key absent from the group is handled
        /// with the same default a fresh instance has.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            CheckPunctuationDifferences = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckPunctuationDifferences), DefaultCheckPunctuationDifferences);
            CheckPunctuationDiffSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckPunctuationDiffSeverity), DefaultCheckPunctuationDiffSeverity);
            CheckSpanishPunctuation = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckSpanishPunctuation), DefaultCheckSpanishPunctuation);
            CheckSpanishPuncSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckSpanishPuncSeverity), DefaultCheckSpanishPuncSeverity);
            CheckPunctuationSpace = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckPunctuationSpace), DefaultCheckPunctuationSpace);
            // The only string setting goes through the same generic getter as the bool and int
            // settings, with its type inferred from the string default.
            PunctuationSpaceCharsValue = GetSettingFromSettingsGroup(settingsGroup, nameof(PunctuationSpaceCharsValue), DefaultPunctuationSpaceCharsValue);
            PunctuationSpacesFrench = GetSettingFromSettingsGroup(settingsGroup, nameof(PunctuationSpacesFrench), DefaultPunctuationSpacesFrench);
            CheckPunctuationSpaceSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckPunctuationSpaceSeverity), DefaultCheckPunctuationSpaceSeverity);
            CheckMultipleSpaces = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckMultipleSpaces), DefaultCheckMultipleSpaces);
            CheckMultipleSpaceSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckMultipleSpaceSeverity), DefaultCheckMultipleSpaceSeverity);
            CheckMultipleDots = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckMultipleDots), DefaultCheckMultipleDots);
            Ignore3Dots = GetSettingFromSettingsGroup(settingsGroup, nameof(Ignore3Dots), DefaultIgnore3Dots);
            CheckMultipleDotSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckMultipleDotSeverity), DefaultCheckMultipleDotSeverity);
            ExtraEndSpace = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtraEndSpace), DefaultExtraEndSpace);
            CheckExtraEndSpaceSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckExtraEndSpaceSeverity), DefaultCheckExtraEndSpaceSeverity);
            CheckInitialCaps = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckInitialCaps), DefaultCheckInitialCaps);
            CheckInitialCapsSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckInitialCapsSeverity), DefaultCheckInitialCapsSeverity);
            CheckGlobalCaps = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckGlobalCaps), DefaultCheckGlobalCaps);
            CheckGlobalCapsSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckGlobalCapsSeverity), DefaultCheckGlobalCapsSeverity);
            CheckBrackets = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckBrackets), DefaultCheckBrackets);
            CheckBracketsSeverity = GetSettingFromSettingsGroup(settingsGroup, nameof(CheckBracketsSeverity), DefaultCheckBracketsSeverity);
        }

        /// <summary>
        /// Writes all twenty-one values to the group for fileTypeConfigurationId under the same
        /// nameof keys the load uses, handing each its default constant.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = GetSettingsGroup(settingsBundle, fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckPunctuationDifferences), CheckPunctuationDifferences, DefaultCheckPunctuationDifferences);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckPunctuationDiffSeverity), CheckPunctuationDiffSeverity, DefaultCheckPunctuationDiffSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckSpanishPunctuation), CheckSpanishPunctuation, DefaultCheckSpanishPunctuation);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckSpanishPuncSeverity), CheckSpanishPuncSeverity, DefaultCheckSpanishPuncSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckPunctuationSpace), CheckPunctuationSpace, DefaultCheckPunctuationSpace);
            // The character string is written as one value; whatever is in the property at save
            // time, including a null, is what gets passed.
            UpdateSettingInSettingsGroup(settingsGroup, nameof(PunctuationSpaceCharsValue), PunctuationSpaceCharsValue, DefaultPunctuationSpaceCharsValue);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(PunctuationSpacesFrench), PunctuationSpacesFrench, DefaultPunctuationSpacesFrench);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckPunctuationSpaceSeverity), CheckPunctuationSpaceSeverity, DefaultCheckPunctuationSpaceSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckMultipleSpaces), CheckMultipleSpaces, DefaultCheckMultipleSpaces);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckMultipleSpaceSeverity), CheckMultipleSpaceSeverity, DefaultCheckMultipleSpaceSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckMultipleDots), CheckMultipleDots, DefaultCheckMultipleDots);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(Ignore3Dots), Ignore3Dots, DefaultIgnore3Dots);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckMultipleDotSeverity), CheckMultipleDotSeverity, DefaultCheckMultipleDotSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtraEndSpace), ExtraEndSpace, DefaultExtraEndSpace);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckExtraEndSpaceSeverity), CheckExtraEndSpaceSeverity, DefaultCheckExtraEndSpaceSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckInitialCaps), CheckInitialCaps, DefaultCheckInitialCaps);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckInitialCapsSeverity), CheckInitialCapsSeverity, DefaultCheckInitialCapsSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckGlobalCaps), CheckGlobalCaps, DefaultCheckGlobalCaps);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckGlobalCapsSeverity), CheckGlobalCapsSeverity, DefaultCheckGlobalCapsSeverity);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckBrackets), CheckBrackets, DefaultCheckBrackets);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(CheckBracketsSeverity), CheckBracketsSeverity, DefaultCheckBracketsSeverity);
        }
    }
}
