using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    /// <summary>
    /// How the XLIFF file types read structure and segmentation and write the target back.
    /// </summary>
    public class GeneralSettings : FileTypeSettingsBase
    {
        public const string SettingIgnoreSegmentation = "IgnoreSegmentation";
        public const string SettingGenerateTransUnitStructure = "GenerateTransUnitStructure";
        public const string SettingIncludeLeadingTags = "IncludeLeadingTags";
        public const string SettingOverwriteTargetLanguage = "OverwriteTargetLanguage";

        private const bool DefaultIgnoreSegmentation = false;
        private const bool DefaultGenerateTransUnitStructure = true;
        private const bool DefaultIncludeLeadingTags = true;
        private const bool DefaultOverwriteTargetLanguage = true;

        private bool _ignoreSegmentation;
        private bool _generateTransUnitStructure;
        private bool _includeLeadingTags;
        private bool _overwriteTargetLanguage;

        public GeneralSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// When set, the writer writes neither seg-source nor segment markers: each target holds its
        /// translation as one run of text.
        /// </summary>
        public bool IgnoreSegmentation
        {
            get => _ignoreSegmentation;
            set
            {
                _ignoreSegmentation = value;
                OnPropertyChanged(SettingIgnoreSegmentation);
            }
        }

        /// <summary>
        /// When set, the resource type, name and menu attributes of a trans-unit become document
        /// structure information.
        /// </summary>
        public bool GenerateTransUnitStructure
        {
            get => _generateTransUnitStructure;
            set
            {
                _generateTransUnitStructure = value;
                OnPropertyChanged(SettingGenerateTransUnitStructure);
            }
        }

        /// <summary>
        /// When set, placeholders at the start or end of a segment stay in the segment; otherwise
        /// segmentation may leave them out.
        /// </summary>
        public bool IncludeLeadingTags
        {
            get => _includeLeadingTags;
            set
            {
                _includeLeadingTags = value;
                OnPropertyChanged(SettingIncludeLeadingTags);
            }
        }

        /// <summary>
        /// When set, the writer puts the project's target language on the file and target elements.
        /// </summary>
        public bool OverwriteTargetLanguage
        {
            get => _overwriteTargetLanguage;
            set
            {
                _overwriteTargetLanguage = value;
                OnPropertyChanged(SettingOverwriteTargetLanguage);
            }
        }

        public SegmentationHint GetSegmentationHintForIncludeLeadingTags()
        {
            return IncludeLeadingTags ? SegmentationHint.Include : SegmentationHint.MayExclude;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            IgnoreSegmentation = GetSettingFromSettingsGroup(group, SettingIgnoreSegmentation, DefaultIgnoreSegmentation);
            GenerateTransUnitStructure = GetSettingFromSettingsGroup(group, SettingGenerateTransUnitStructure, DefaultGenerateTransUnitStructure);
            IncludeLeadingTags = GetSettingFromSettingsGroup(group, SettingIncludeLeadingTags, DefaultIncludeLeadingTags);
            OverwriteTargetLanguage = GetSettingFromSettingsGroup(group, SettingOverwriteTargetLanguage, DefaultOverwriteTargetLanguage);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingIgnoreSegmentation, IgnoreSegmentation, DefaultIgnoreSegmentation);
            UpdateSettingInSettingsGroup(group, SettingGenerateTransUnitStructure, GenerateTransUnitStructure, DefaultGenerateTransUnitStructure);
            UpdateSettingInSettingsGroup(group, SettingIncludeLeadingTags, IncludeLeadingTags, DefaultIncludeLeadingTags);
            UpdateSettingInSettingsGroup(group, SettingOverwriteTargetLanguage, OverwriteTargetLanguage, DefaultOverwriteTargetLanguage);
        }

        public override void ResetToDefaults()
        {
            IgnoreSegmentation = DefaultIgnoreSegmentation;
            GenerateTransUnitStructure = DefaultGenerateTransUnitStructure;
            IncludeLeadingTags = DefaultIncludeLeadingTags;
            OverwriteTargetLanguage = DefaultOverwriteTargetLanguage;
        }
    }
}
