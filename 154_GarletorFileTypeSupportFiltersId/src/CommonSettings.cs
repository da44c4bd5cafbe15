using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Idml
{
    /// <summary>
    /// The general settings of the IDML file type (its "Idml_CommonSettings" page): whether the document's file
    /// information is translated, and whether the footnote options' prefix, suffix and separator are.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        private const string SettingProcessFileInfo = "ProcessFileInfo";
        private const string SettingDisplayFootnoteOption = "DisplayFootnoteOption";

        private const MultiSelect DefaultProcessFileInfo = MultiSelect.False;
        private const bool DefaultDisplayFootnoteOption = false;

        private MultiSelect _processFileInfo;
        private bool _displayFootnoteOption;

        public CommonSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Whether the file information is translated: not at all, the common properties (Partial) or all (All).
        /// </summary>
        public MultiSelect ProcessFileInfo
        {
            get => _processFileInfo;
            set { _processFileInfo = value; OnPropertyChanged(SettingProcessFileInfo); }
        }

        public bool DisplayFootnoteOption
        {
            get => _displayFootnoteOption;
            set { _displayFootnoteOption = value; OnPropertyChanged(SettingDisplayFootnoteOption); }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            ProcessFileInfo = GetSettingFromSettingsGroup(group, SettingProcessFileInfo, DefaultProcessFileInfo);
            DisplayFootnoteOption = GetSettingFromSettingsGroup(group, SettingDisplayFootnoteOption, DefaultDisplayFootnoteOption);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingProcessFileInfo, ProcessFileInfo, DefaultProcessFileInfo);
            UpdateSettingInSettingsGroup(group, SettingDisplayFootnoteOption, DisplayFootnoteOption, DefaultDisplayFootnoteOption);
        }

        public override void ResetToDefaults()
        {
            ProcessFileInfo = DefaultProcessFileInfo;
            DisplayFootnoteOption = DefaultDisplayFootnoteOption;
        }
    }
}
