/*
 * Holds the Word file type's options as properties, each of which raises a change notification
 * when set. The options are moved to and from a settings group chosen by the file type
 * configuration id. Each option has a constant default: the constructor and ResetToDefaults apply
 * these defaults, PopulateFromSettingsBundle passes them along when reading, and
 * SaveToSettingsBundle passes them along when writing. The two Must methods turn the single
 * document properties option into separate answers for summary and custom properties.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings
{
    /// <summary>
    /// The settings of the Word document file type: what is extracted for translation (comments,
    /// hidden text, hyperlinks, equations, embedded workbooks, document properties), how tracked
    /// changes, locked content controls and advanced font formatting are treated, and whether
    /// fields are marked for updating when the target opens.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Each default constant is used in three places: ResetToDefaults, the read in
        /// PopulateFromSettingsBundle and the write in SaveToSettingsBundle. Changing a constant
        /// therefore changes all three at once. Of the booleans, ExtractHyperlinks,
        /// ExtractMathematicalExpressions, SetDirtyFields and SkipAdvancedFontFormatting default to
        /// true, and the rest default to false.
        /// </summary>
        private const bool DefaultApplyTrackChangesBeforeOpening = false;
        private const bool DefaultExtractCommentsForTranslation = false;
        private const bool DefaultExtractEmbeddedExcelChartsAndSheets = false;
        private const bool DefaultExtractHiddenTextForTranslation = false;
        private const bool DefaultExtractHyperlinks = true;
        private const bool DefaultExtractMathematicalExpressions = true;
        private const bool DefaultProcessLockedContentControls = false;
        private const bool DefaultProcesstw4WinMarkstyle = false;
        private const bool DefaultSetDirtyFields = true;
        private const bool DefaultSkipAdvancedFontFormatting = true;
        /// <summary>
        /// None matches neither check in MustExtractSummaryProperties or
        /// MustExtractCustomProperties, so by default both return false.
        /// </summary>
        private const ExtractDocumentPropertiesOptions DefaultExtractDocumentProperties = ExtractDocumentPropertiesOptions.None;

        /// <summary>
        /// These backing fields are assigned only through their properties, in this class and in
        /// the reset and load methods, so every change raises a notification.
        /// </summary>
        private bool _applyTrackChangesBeforeOpening;
        private bool _extractCommentsForTranslation;
        private bool _extractEmbeddedExcelChartsAndSheets;
        private bool _extractHiddenTextForTranslation;
        private bool _extractHyperlinks;
        private bool _extractMathematicalExpressions;
        private bool _processLockedContentControls;
        private bool _processtw4WinMarkstyle;
        private bool _setDirtyFields;
        private bool _skipAdvancedFontFormatting;
        private ExtractDocumentPropertiesOptions _extractDocumentProperties;

        public CommonSettings()
        {
            // Every property starts at its default. Because the assignments go through the
            // setters, a notification is raised for each of them during construction.
            ResetToDefaults();
        }

        public bool ApplyTrackChangesBeforeOpening
        {
            get { return _applyTrackChangesBeforeOpening; }
            // Each setter stores the value and then raises the notification with the property's
            // own name, even when the value is unchanged. Listeners therefore also see resets and
            // loads that leave values as they were.
            set { _applyTrackChangesBeforeOpening = value; OnPropertyChanged(nameof(ApplyTrackChangesBeforeOpening)); }
        }

        public bool ExtractCommentsForTranslation
        {
            get { return _extractCommentsForTranslation; }
            set { _extractCommentsForTranslation = value; OnPropertyChanged(nameof(ExtractCommentsForTranslation)); }
        }

        public bool ExtractEmbeddedExcelChartsAndSheets
        {
            get { return _extractEmbeddedExcelChartsAndSheets; }
            set { _extractEmbeddedExcelChartsAndSheets = value; OnPropertyChanged(nameof(ExtractEmbeddedExcelChartsAndSheets)); }
        }

        /// <summary>
        /// When this is true, TextVisibilityService.IsCurrentRunHidden returns false for every run
        /// before it looks at any formatting, so hidden text is read like other text.
        /// </summary>
        public bool ExtractHiddenTextForTranslation
        {
            get { return _extractHiddenTextForTranslation; }
            set { _extractHiddenTextForTranslation = value; OnPropertyChanged(nameof(ExtractHiddenTextForTranslation)); }
        }

        public bool ExtractHyperlinks
        {
            get { return _extractHyperlinks; }
            set { _extractHyperlinks = value; OnPropertyChanged(nameof(ExtractHyperlinks)); }
        }

        public bool ExtractMathematicalExpressions
        {
            get { return _extractMathematicalExpressions; }
            set { _extractMathematicalExpressions = value; OnPropertyChanged(nameof(ExtractMathematicalExpressions)); }
        }

        public bool ProcessLockedContentControls
        {
            get { return _processLockedContentControls; }
            set { _processLockedContentControls = value; OnPropertyChanged(nameof(ProcessLockedContentControls)); }
        }

        /// <summary>
        /// Whether text in the tw4winMark style is extracted rather than left as markup.
        /// </summary>
        public bool Processtw4WinMarkstyle
        {
            get { return _processtw4WinMarkstyle; }
            set { _processtw4WinMarkstyle = value; OnPropertyChanged(nameof(Processtw4WinMarkstyle)); }
        }

        public bool SetDirtyFields
        {
            get { return _setDirtyFields; }
            set { _setDirtyFields = value; OnPropertyChanged(nameof(SetDirtyFields)); }
        }

        public bool SkipAdvancedFontFormatting
        {
            get { return _skipAdvancedFontFormatting; }
            set { _skipAdvancedFontFormatting = value; OnPropertyChanged(nameof(SkipAdvancedFontFormatting)); }
        }

        /// <summary>
        /// The Must methods below read this value; each of them checks two of the option values.
        /// </summary>
        public ExtractDocumentPropertiesOptions ExtractDocumentProperties
        {
            get { return _extractDocumentProperties; }
            set { _extractDocumentProperties = value; OnPropertyChanged(nameof(ExtractDocumentProperties)); }
        }

        /// <summary>
        /// Returns true for All and Summary. For example, Custom gives false here and true in
        /// MustExtractCustomProperties.
        /// </summary>
        public bool MustExtractSummaryProperties()
        {
            return ExtractDocumentProperties == ExtractDocumentPropertiesOptions.All || ExtractDocumentProperties == ExtractDocumentPropertiesOptions.Summary;
        }

        /// <summary>
        /// Returns true for All and Custom, and false for None and Summary.
        /// </summary>
        public bool MustExtractCustomProperties()
        {
            return ExtractDocumentProperties == ExtractDocumentPropertiesOptions.All || ExtractDocumentProperties == ExtractDocumentPropertiesOptions.Custom;
        }

        public override void ResetToDefaults()
        {
            // Assigns through the properties, so one change notification is raised for each of the
            // eleven settings.
            ApplyTrackChangesBeforeOpening = DefaultApplyTrackChangesBeforeOpening;
            ExtractCommentsForTranslation = DefaultExtractCommentsForTranslation;
            ExtractEmbeddedExcelChartsAndSheets = DefaultExtractEmbeddedExcelChartsAndSheets;
            ExtractHiddenTextForTranslation = DefaultExtractHiddenTextForTranslation;
            ExtractHyperlinks = DefaultExtractHyperlinks;
            ExtractMathematicalExpressions = DefaultExtractMathematicalExpressions;
            ProcessLockedContentControls = DefaultProcessLockedContentControls;
            Processtw4WinMarkstyle = DefaultProcesstw4WinMarkstyle;
            SetDirtyFields = DefaultSetDirtyFields;
            SkipAdvancedFontFormatting = DefaultSkipAdvancedFontFormatting;
            ExtractDocumentProperties = DefaultExtractDocumentProperties;
        }

        /// <summary>
        /// Each setting is read under its property name from the group for the given configuration
        /// id, with its default constant as the fallback argument. The keys come from nameof, so
        /// renaming a property changes its key, and values stored under the old name are no longer
        /// read. The list here must stay in step with SaveToSettingsBundle.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The group is looked up by configuration id, so each file type configuration keeps
            // its own values.
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            ApplyTrackChangesBeforeOpening = GetSettingFromSettingsGroup(settingsGroup, nameof(ApplyTrackChangesBeforeOpening), DefaultApplyTrackChangesBeforeOpening);
            ExtractCommentsForTranslation = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractCommentsForTranslation), DefaultExtractCommentsForTranslation);
            ExtractEmbeddedExcelChartsAndSheets = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractEmbeddedExcelChartsAndSheets), DefaultExtractEmbeddedExcelChartsAndSheets);
            ExtractHiddenTextForTranslation = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractHiddenTextForTranslation), DefaultExtractHiddenTextForTranslation);
            ExtractHyperlinks = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractHyperlinks), DefaultExtractHyperlinks);
            ExtractMathematicalExpressions = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractMathematicalExpressions), DefaultExtractMathematicalExpressions);
            ProcessLockedContentControls = GetSettingFromSettingsGroup(settingsGroup, nameof(ProcessLockedContentControls), DefaultProcessLockedContentControls);
            Processtw4WinMarkstyle = GetSettingFromSettingsGroup(settingsGroup, nameof(Processtw4WinMarkstyle), DefaultProcesstw4WinMarkstyle);
            SetDirtyFields = GetSettingFromSettingsGroup(settingsGroup, nameof(SetDirtyFields), DefaultSetDirtyFields);
            SkipAdvancedFontFormatting = GetSettingFromSettingsGroup(settingsGroup, nameof(SkipAdvancedFontFormatting), DefaultSkipAdvancedFontFormatting);
            // The enum option uses the same generic read as the booleans.
            ExtractDocumentProperties = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractDocumentProperties), DefaultExtractDocumentProperties);
        }

        /// <summary>
        /// Writes each value under the same nameof key that PopulateFromSettingsBundle reads,
        /// passing the default along with it. A setting added to one of the two methods must be
        /// added to the other.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ApplyTrackChangesBeforeOpening), ApplyTrackChangesBeforeOpening, DefaultApplyTrackChangesBeforeOpening);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractCommentsForTranslation), ExtractCommentsForTranslation, DefaultExtractCommentsForTranslation);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractEmbeddedExcelChartsAndSheets), ExtractEmbeddedExcelChartsAndSheets, DefaultExtractEmbeddedExcelChartsAndSheets);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractHiddenTextForTranslation), ExtractHiddenTextForTranslation, DefaultExtractHiddenTextForTranslation);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractHyperlinks), ExtractHyperlinks, DefaultExtractHyperlinks);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractMathematicalExpressions), ExtractMathematicalExpressions, DefaultExtractMathematicalExpressions);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ProcessLockedContentControls), ProcessLockedContentControls, DefaultProcessLockedContentControls);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(Processtw4WinMarkstyle), Processtw4WinMarkstyle, DefaultProcesstw4WinMarkstyle);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(SetDirtyFields), SetDirtyFields, DefaultSetDirtyFields);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(SkipAdvancedFontFormatting), SkipAdvancedFontFormatting, DefaultSkipAdvancedFontFormatting);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractDocumentProperties), ExtractDocumentProperties, DefaultExtractDocumentProperties);
        }
    }
}
