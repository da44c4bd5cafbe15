using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace
{
    /// <summary>
    /// Whether runs of white space in text are shown as one space (as a browser shows them) or kept
    /// as they stand. Text inside "pre" keeps its white space either way.
    /// </summary>
    public class WhitespaceHandlingSettings : FileTypeSettingsBase
    {
        private const string SettingPreserveWhitespace = "PreserveWhitespace";

        public WhitespaceHandlingSettings()
        {
            ResetToDefaults();
        }

        public bool PreserveWhitespace { get; set; }

        public override void ResetToDefaults()
        {
            PreserveWhitespace = false;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            PreserveWhitespace = GetSettingFromSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingPreserveWhitespace, false);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            UpdateSettingInSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingPreserveWhitespace, PreserveWhitespace, false);
        }
    }
}
