/*
 * Holds the thirteen on/off choices of the workbook filter, and loads and saves them by property
 * name in the settings group of a file type configuration. Each property has a default constant
 * and a backing field. Its setter stores the value and raises PropertyChanged. ResetToDefaults,
 * PopulateFromSettingsBundle and SaveToSettingsBundle all go through these setters or getters and
 * all use the same constants. A new instance therefore starts at the defaults before any bundle is
 * read.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings
{
    /// <summary>
    /// What the Excel filter extracts and how, stored in the file type's settings group under the names of its properties.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// These constants are the single source of defaults. ResetToDefaults assigns them,
        /// PopulateFromSettingsBundle passes them when reading a value, and SaveToSettingsBundle
        /// passes them beside each value. Changing one changes all three paths at once.
        /// </summary>
        private const bool DefaultProcessHiddenContent = false;
        private const bool DefaultExtractCommentsForTranslation = false;
        private const bool DefaultWriteStudioCommentsToTarget = false;
        /// <summary>
        /// Four of the thirteen defaults are true: headers and footers, alternative text,
        /// hyperlinks, and skipping character spacing and kerning. The other nine are false.
        /// </summary>
        private const bool DefaultProcessHeadersAndFooters = true;
        private const bool DefaultExtractAlternativeText = true;
        private const bool DefaultExtractHyperlinks = true;
        private const bool DefaultExtractNumericContent = false;
        private const bool DefaultProcessDataValidation = false;
        private const bool DefaultSkipCharacterSpacingAndKerning = true;
        private const bool DefaultProcessSpecialCharacterAsTag = false;
        private const bool DefaultExtractOptionalHyphens = false;
        private const bool DefaultExtractSummaryProperties = false;
        private const bool DefaultExtractCustomProperties = false;

        /// <summary>
        /// The backing fields have no initializers. Their starting values come only from the
        /// ResetToDefaults call in the constructor.
        /// </summary>
        private bool _processHiddenContent;
        private bool _extractCommentsForTranslation;
        private bool _writeStudioCommentsToTarget;
        private bool _processHeadersAndFooters;
        private bool _extractAlternativeText;
        private bool _extractHyperlinks;
        private bool _extractNumericContent;
        private bool _processDataValidation;
        private bool _skipCharacterSpacingAndKerning;
        private bool _processSpecialCharacterAsTag;
        private bool _extractOptionalHyphens;
        private bool _extractSummaryProperties;
        private bool _extractCustomProperties;

        public CommonSettings()
        {
            // The constructor applies the defaults through the property setters, so
            // PropertyChanged is raised for each of the thirteen properties while the object is
            // being built.
            ResetToDefaults();
        }

        /// <summary>
        /// The text of hidden sheets, rows, columns and drawings is extracted.
        /// </summary>
        public bool ProcessHiddenContent
        {
            get { return _processHiddenContent; }
            set
            {
                _processHiddenContent = value;
                // The name passed to OnPropertyChanged is nameof the property, which is the same
                // string used as the key in the settings group. The notification is raised on
                // every set, even when the new value equals the old one, because the setter does
                // no comparison.
                OnPropertyChanged(nameof(ProcessHiddenContent));
            }
        }

        /// <summary>
        /// Cell comments and threaded comments are extracted for translation.
        /// </summary>
        public bool ExtractCommentsForTranslation
        {
            get { return _extractCommentsForTranslation; }
            set
            {
                _extractCommentsForTranslation = value;
                // Same pattern as ProcessHiddenContent: store, then notify. Every other setter
                // below follows it, with no validation because any bool is a valid value.
                OnPropertyChanged(nameof(ExtractCommentsForTranslation));
            }
        }

        /// <summary>
        /// Comments added during translation are written into the target workbook as cell comments.
        /// </summary>
        public bool WriteStudioCommentsToTarget
        {
            get { return _writeStudioCommentsToTarget; }
            set
            {
                _writeStudioCommentsToTarget = value;
                OnPropertyChanged(nameof(WriteStudioCommentsToTarget));
            }
        }

        /// <summary>
        /// The headers and footers of the sheets are extracted.
        /// </summary>
        public bool ProcessHeadersAndFooters
        {
            get { return _processHeadersAndFooters; }
            set
            {
                _processHeadersAndFooters = value;
                OnPropertyChanged(nameof(ProcessHeadersAndFooters));
            }
        }

        /// <summary>
        /// The alternative text (title and description) of pictures, shapes and charts is extracted.
        /// </summary>
        public bool ExtractAlternativeText
        {
            get { return _extractAlternativeText; }
            set
            {
                _extractAlternativeText = value;
                OnPropertyChanged(nameof(ExtractAlternativeText));
            }
        }

        /// <summary>
        /// Hyperlink addresses and screen tips are extracted.
        /// </summary>
        public bool ExtractHyperlinks
        {
            get { return _extractHyperlinks; }
            set
            {
                _extractHyperlinks = value;
                OnPropertyChanged(nameof(ExtractHyperlinks));
            }
        }

        /// <summary>
        /// Cells holding numbers are extracted, not only cells holding text.
        /// </summary>
        public bool ExtractNumericContent
        {
            get { return _extractNumericContent; }
            set
            {
                _extractNumericContent = value;
                OnPropertyChanged(nameof(ExtractNumericContent));
            }
        }

        /// <summary>
        /// The input and error messages and the list values of data validations are extracted.
        /// </summary>
        public bool ProcessDataValidation
        {
            get { return _processDataValidation; }
            set
            {
                _processDataValidation = value;
                OnPropertyChanged(nameof(ProcessDataValidation));
            }
        }

        /// <summary>
        /// Character spacing and kerning of drawing text are not kept as formatting, so they do not split the text into tags.
        /// </summary>
        public bool SkipCharacterSpacingAndKerning
        {
            get { return _skipCharacterSpacingAndKerning; }
            set
            {
                _skipCharacterSpacingAndKerning = value;
                OnPropertyChanged(nameof(SkipCharacterSpacingAndKerning));
            }
        }

        /// <summary>
        /// Zero-width break characters are kept as placeholders instead of text.
        /// </summary>
        public bool ProcessSpecialCharacterAsTag
        {
            get { return _processSpecialCharacterAsTag; }
            set
            {
                _processSpecialCharacterAsTag = value;
                OnPropertyChanged(nameof(ProcessSpecialCharacterAsTag));
            }
        }

        /// <summary>
        /// Optional hyphens are kept as placeholders instead of being dropped.
        /// </summary>
        public bool ExtractOptionalHyphens
        {
            get { return _extractOptionalHyphens; }
            set
            {
                _extractOptionalHyphens = value;
                OnPropertyChanged(nameof(ExtractOptionalHyphens));
            }
        }

        /// <summary>
        /// The summary (core and extended) document properties are extracted.
        /// </summary>
        public bool ExtractSummaryProperties
        {
            get { return _extractSummaryProperties; }
            set
            {
                _extractSummaryProperties = value;
                OnPropertyChanged(nameof(ExtractSummaryProperties));
            }
        }

        /// <summary>
        /// The custom document properties are extracted.
        /// </summary>
        public bool ExtractCustomProperties
        {
            get { return _extractCustomProperties; }
            set
            {
                _extractCustomProperties = value;
                OnPropertyChanged(nameof(ExtractCustomProperties));
            }
        }

        /// <summary>
        /// This returns ExtractSummaryProperties unchanged; the method form gives callers a query
        /// that reads the flag directly.
        /// </summary>
        public bool MustExtractSummaryProperties()
        {
            return ExtractSummaryProperties;
        }

        /// <summary>
        /// This returns ExtractCustomProperties unchanged, mirroring MustExtractSummaryProperties.
        /// </summary>
        public bool MustExtractCustomProperties()
        {
            return ExtractCustomProperties;
        }

        /// <summary>
        /// The override is sealed because the constructor calls it. Sealing keeps classes derived
        /// from CommonSettings from replacing this call with code that would run before their own
        /// constructors.
        /// </summary>
        public sealed override void ResetToDefaults()
        {
            // Each assignment goes through its setter, so a reset raises one PropertyChanged per
            // property, in this order. The order affects only the sequence of notifications, since
            // no property depends on another.
            ProcessHiddenContent = DefaultProcessHiddenContent;
            ExtractCommentsForTranslation = DefaultExtractCommentsForTranslation;
            WriteStudioCommentsToTarget = DefaultWriteStudioCommentsToTarget;
            ProcessHeadersAndFooters = DefaultProcessHeadersAndFooters;
            ExtractAlternativeText = DefaultExtractAlternativeText;
            ExtractHyperlinks = DefaultExtractHyperlinks;
            ExtractNumericContent = DefaultExtractNumericContent;
            ProcessDataValidation = DefaultProcessDataValidation;
            SkipCharacterSpacingAndKerning = DefaultSkipCharacterSpacingAndKerning;
            ProcessSpecialCharacterAsTag = DefaultProcessSpecialCharacterAsTag;
            ExtractOptionalHyphens = DefaultExtractOptionalHyphens;
            ExtractSummaryProperties = DefaultExtractSummaryProperties;
            ExtractCustomProperties = DefaultExtractCustomProperties;
        }

        /// <summary>
        /// Loads every setting from the group named by the file type configuration id. Each one
        /// goes through its setter, so listeners see the loaded values as change notifications.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The group is looked up by fileTypeConfigurationId, so each file type configuration
            // keeps its own set of values.
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // The key is nameof the property, and the default passed is the same constant that
            // ResetToDefaults uses. The three calls for a setting therefore agree on both name and
            // default.
            ProcessHiddenContent = GetSettingFromSettingsGroup(settingsGroup, nameof(ProcessHiddenContent), DefaultProcessHiddenContent);
            ExtractCommentsForTranslation = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractCommentsForTranslation), DefaultExtractCommentsForTranslation);
            WriteStudioCommentsToTarget = GetSettingFromSettingsGroup(settingsGroup, nameof(WriteStudioCommentsToTarget), DefaultWriteStudioCommentsToTarget);
            ProcessHeadersAndFooters = GetSettingFromSettingsGroup(settingsGroup, nameof(ProcessHeadersAndFooters), DefaultProcessHeadersAndFooters);
            ExtractAlternativeText = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractAlternativeText), DefaultExtractAlternativeText);
            ExtractHyperlinks = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractHyperlinks), DefaultExtractHyperlinks);
            ExtractNumericContent = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractNumericContent), DefaultExtractNumericContent);
            ProcessDataValidation = GetSettingFromSettingsGroup(settingsGroup, nameof(ProcessDataValidation), DefaultProcessDataValidation);
            SkipCharacterSpacingAndKerning = GetSettingFromSettingsGroup(settingsGroup, nameof(SkipCharacterSpacingAndKerning), DefaultSkipCharacterSpacingAndKerning);
            ProcessSpecialCharacterAsTag = GetSettingFromSettingsGroup(settingsGroup, nameof(ProcessSpecialCharacterAsTag), DefaultProcessSpecialCharacterAsTag);
            ExtractOptionalHyphens = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractOptionalHyphens), DefaultExtractOptionalHyphens);
            ExtractSummaryProperties = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractSummaryProperties), DefaultExtractSummaryProperties);
            ExtractCustomProperties = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractCustomProperties), DefaultExtractCustomProperties);
        }

        /// <summary>
        /// Writes every setting back to the same group that PopulateFromSettingsBundle reads, under
        /// the same keys.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The group is fetched with the same id as on load, so a save followed by a load
            // round-trips each of the thirteen values.
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Each call receives the key, the current value and the default. Because the keys come
            // from nameof, renaming a property also renames its stored key, and values saved under
            // the old name are no longer matched on load.
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ProcessHiddenContent), ProcessHiddenContent, DefaultProcessHiddenContent);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractCommentsForTranslation), ExtractCommentsForTranslation, DefaultExtractCommentsForTranslation);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(WriteStudioCommentsToTarget), WriteStudioCommentsToTarget, DefaultWriteStudioCommentsToTarget);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ProcessHeadersAndFooters), ProcessHeadersAndFooters, DefaultProcessHeadersAndFooters);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractAlternativeText), ExtractAlternativeText, DefaultExtractAlternativeText);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractHyperlinks), ExtractHyperlinks, DefaultExtractHyperlinks);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractNumericContent), ExtractNumericContent, DefaultExtractNumericContent);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ProcessDataValidation), ProcessDataValidation, DefaultProcessDataValidation);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(SkipCharacterSpacingAndKerning), SkipCharacterSpacingAndKerning, DefaultSkipCharacterSpacingAndKerning);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ProcessSpecialCharacterAsTag), ProcessSpecialCharacterAsTag, DefaultProcessSpecialCharacterAsTag);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractOptionalHyphens), ExtractOptionalHyphens, DefaultExtractOptionalHyphens);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractSummaryProperties), ExtractSummaryProperties, DefaultExtractSummaryProperties);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractCustomProperties), ExtractCustomProperties, DefaultExtractCustomProperties);
        }
    }
}
