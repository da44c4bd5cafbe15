/*
 * Holds the nine user settings of the ICML file type, each kept as a key constant, a default
 * constant and a backing field. Every setter stores the value and raises OnPropertyChanged with
 * the setting's key, even when the value is unchanged. The constructor resets all values to their
 * defaults. PopulateFromSettingsBundle then reads each value from the group of a configuration id,
 * passing its default along, and SaveToSettingsBundle writes each value back to that group with
 * its default. The same key names are looked up directly as strings by the sniffer, so renaming a
 * key silently changes what the sniffer reads.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Icml.UserSettings
{
    /// <summary>
    /// The general settings of the ICML file type: what is extracted besides the story text, and which files are
    /// processed.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// These keys are both the names stored in the settings group and the names given to
        /// OnPropertyChanged; the sniffer reads this one and ProcessFilesWithChangesTrackingEnabled
        /// by their literal text.
        /// </summary>
        private const string SettingProcessWithoutCompatibilityCheck = "ProcessWithoutCompatibilityCheck";
        private const string SettingExtractCrossReferenceFormat = "ExtractCrossReferenceFormat";
        private const string SettingExtractHiddenConditionalText = "ExtractHiddenConditionalText";
        private const string SettingExtractDiscretionaryHyphens = "ExtractDiscretionaryHyphens";
        private const string SettingExtractDiscretionaryLineBreaks = "ExtractDiscretionaryLineBreaks";
        private const string SettingProcessFilesWithChangesTrackingEnabled = "ProcessFilesWithChangesTrackingEnabled";
        private const string SettingSkipTrackingAndKerning = "SkipTrackingAndKerning";
        private const string SettingFileInformationExtractMode = "FileInformationExtractMode";
        private const string SettingHyperlinkExtractMode = "HyperlinkExtractMode";

        /// <summary>
        /// Each default is used three times: by ResetToDefaults, as the fallback when reading, and
        /// as the default passed when saving. Only ExtractCrossReferenceFormat defaults to true
        /// among the boolean settings.
        /// </summary>
        private const bool DefaultProcessWithoutCompatibilityCheck = false;
        private const bool DefaultExtractCrossReferenceFormat = true;
        private const bool DefaultExtractHiddenConditionalText = false;
        private const bool DefaultExtractDiscretionaryHyphens = false;
        private const bool DefaultExtractDiscretionaryLineBreaks = false;
        private const bool DefaultProcessFilesWithChangesTrackingEnabled = false;
        private const bool DefaultSkipTrackingAndKerning = false;
        /// <summary>
        /// Files are processed with no content information extracted unless the user chooses
        /// otherwise.
        /// </summary>
        private const ContentInfoExtractMode DefaultFileInformationExtractMode = ContentInfoExtractMode.None;
        /// <summary>
        /// Hyperlinks default to the Common extraction type.
        /// </summary>
        private const HyperlinkExtractionType DefaultHyperlinkExtractMode = HyperlinkExtractionType.Common;

        /// <summary>
        /// Backing fields; they are written only through the properties, so each change raises a
        /// notification.
        /// </summary>
        private bool _processWithoutCompatibilityCheck;
        private bool _extractCrossReferenceFormat;
        private bool _extractHiddenConditionalText;
        private bool _extractDiscretionaryHyphens;
        private bool _extractDiscretionaryLineBreaks;
        private bool _processFilesWithChangesTrackingEnabled;
        private bool _skipTrackingAndKerning;
        private ContentInfoExtractMode _fileInformationExtractMode;
        private HyperlinkExtractionType _hyperlinkExtractMode;

        public CommonSettings()
        {
            // Makes a new instance usable without a bundle, so the builder's default provider and
            // the parser start from known values.
            ResetToDefaults();
        }

        /// <summary>
        /// Files from an InDesign version the filter was not made for are processed all the same.
        /// </summary>
        public bool ProcessWithoutCompatibilityCheck
        {
            get => _processWithoutCompatibilityCheck;
            // The notification fires on every assignment, including when the value is unchanged,
            // so loading or resetting raises one notification per setting.
            set { _processWithoutCompatibilityCheck = value; OnPropertyChanged(SettingProcessWithoutCompatibilityCheck); }
        }

        public bool ExtractCrossReferenceFormat
        {
            get => _extractCrossReferenceFormat;
            // Defaults to true, unlike the other boolean settings.
            set { _extractCrossReferenceFormat = value; OnPropertyChanged(SettingExtractCrossReferenceFormat); }
        }

        public bool ExtractHiddenConditionalText
        {
            get => _extractHiddenConditionalText;
            set { _extractHiddenConditionalText = value; OnPropertyChanged(SettingExtractHiddenConditionalText); }
        }

        public bool ExtractDiscretionaryHyphens
        {
            get => _extractDiscretionaryHyphens;
            set { _extractDiscretionaryHyphens = value; OnPropertyChanged(SettingExtractDiscretionaryHyphens); }
        }

        public bool ExtractDiscretionaryLineBreaks
        {
            get => _extractDiscretionaryLineBreaks;
            set { _extractDiscretionaryLineBreaks = value; OnPropertyChanged(SettingExtractDiscretionaryLineBreaks); }
        }

        public bool ProcessFilesWithChangesTrackingEnabled
        {
            get => _processFilesWithChangesTrackingEnabled;
            // Read by name in the sniffer, which otherwise refuses any file containing
            // TrackChanges="true".
            set { _processFilesWithChangesTrackingEnabled = value; OnPropertyChanged(SettingProcessFilesWithChangesTrackingEnabled); }
        }

        /// <summary>
        /// Tracking and kerning are not shown as tags.
        /// </summary>
        public bool SkipTrackingAndKerning
        {
            get => _skipTrackingAndKerning;
            set { _skipTrackingAndKerning = value; OnPropertyChanged(SettingSkipTrackingAndKerning); }
        }

        public ContentInfoExtractMode FileInformationExtractMode
        {
            get => _fileInformationExtractMode;
            // An enum setting, stored and read through the same generic helpers as the boolean
            // settings.
            set { _fileInformationExtractMode = value; OnPropertyChanged(SettingFileInformationExtractMode); }
        }

        public HyperlinkExtractionType HyperlinkExtractMode
        {
            get => _hyperlinkExtractMode;
            set { _hyperlinkExtractMode = value; OnPropertyChanged(SettingHyperlinkExtractMode); }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // All nine values come from the one group named by the configuration id.
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Each value is assigned through its property, so a change notification is raised as
            // it is loaded.
            ProcessWithoutCompatibilityCheck = GetSettingFromSettingsGroup(group, SettingProcessWithoutCompatibilityCheck, DefaultProcessWithoutCompatibilityCheck);
            ExtractCrossReferenceFormat = GetSettingFromSettingsGroup(group, SettingExtractCrossReferenceFormat, DefaultExtractCrossReferenceFormat);
            ExtractHiddenConditionalText = GetSettingFromSettingsGroup(group, SettingExtractHiddenConditionalText, DefaultExtractHiddenConditionalText);
            ExtractDiscretionaryHyphens = GetSettingFromSettingsGroup(group, SettingExtractDiscretionaryHyphens, DefaultExtractDiscretionaryHyphens);
            ExtractDiscretionaryLineBreaks = GetSettingFromSettingsGroup(group, SettingExtractDiscretionaryLineBreaks, DefaultExtractDiscretionaryLineBreaks);
            ProcessFilesWithChangesTrackingEnabled = GetSettingFromSettingsGroup(group, SettingProcessFilesWithChangesTrackingEnabled, DefaultProcessFilesWithChangesTrackingEnabled);
            SkipTrackingAndKerning = GetSettingFromSettingsGroup(group, SettingSkipTrackingAndKerning, DefaultSkipTrackingAndKerning);
            FileInformationExtractMode = GetSettingFromSettingsGroup(group, SettingFileInformationExtractMode, DefaultFileInformationExtractMode);
            HyperlinkExtractMode = GetSettingFromSettingsGroup(group, SettingHyperlinkExtractMode, DefaultHyperlinkExtractMode);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Saving uses the same group and keys as reading, so a value saved here is read back
            // under the same name.
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // The default is passed along with the current value for each setting.
            UpdateSettingInSettingsGroup(group, SettingProcessWithoutCompatibilityCheck, ProcessWithoutCompatibilityCheck, DefaultProcessWithoutCompatibilityCheck);
            UpdateSettingInSettingsGroup(group, SettingExtractCrossReferenceFormat, ExtractCrossReferenceFormat, DefaultExtractCrossReferenceFormat);
            UpdateSettingInSettingsGroup(group, SettingExtractHiddenConditionalText, ExtractHiddenConditionalText, DefaultExtractHiddenConditionalText);
            UpdateSettingInSettingsGroup(group, SettingExtractDiscretionaryHyphens, ExtractDiscretionaryHyphens, DefaultExtractDiscretionaryHyphens);
            UpdateSettingInSettingsGroup(group, SettingExtractDiscretionaryLineBreaks, ExtractDiscretionaryLineBreaks, DefaultExtractDiscretionaryLineBreaks);
            UpdateSettingInSettingsGroup(group, SettingProcessFilesWithChangesTrackingEnabled, ProcessFilesWithChangesTrackingEnabled, DefaultProcessFilesWithChangesTrackingEnabled);
            UpdateSettingInSettingsGroup(group, SettingSkipTrackingAndKerning, SkipTrackingAndKerning, DefaultSkipTrackingAndKerning);
            UpdateSettingInSettingsGroup(group, SettingFileInformationExtractMode, FileInformationExtractMode, DefaultFileInformationExtractMode);
            UpdateSettingInSettingsGroup(group, SettingHyperlinkExtractMode, HyperlinkExtractMode, DefaultHyperlinkExtractMode);
        }

        public override void ResetToDefaults()
        {
            // Goes through the setters like loading does, so each of the nine settings raises a
            // notification.
            ProcessWithoutCompatibilityCheck = DefaultProcessWithoutCompatibilityCheck;
            ExtractCrossReferenceFormat = DefaultExtractCrossReferenceFormat;
            ExtractHiddenConditionalText = DefaultExtractHiddenConditionalText;
            ExtractDiscretionaryHyphens = DefaultExtractDiscretionaryHyphens;
            ExtractDiscretionaryLineBreaks = DefaultExtractDiscretionaryLineBreaks;
            ProcessFilesWithChangesTrackingEnabled = DefaultProcessFilesWithChangesTrackingEnabled;
            SkipTrackingAndKerning = DefaultSkipTrackingAndKerning;
            FileInformationExtractMode = DefaultFileInformationExtractMode;
            HyperlinkExtractMode = DefaultHyperlinkExtractMode;
        }
    }
}
