using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// How the whitespace processor treats the whitespace of text: "AlwaysPreserve",
    /// "NormalizeWithXmlSpaceOverride" (normalized unless xml:space="preserve" says otherwise) or
    /// "AlwaysNormalize". A parser rule's own setting takes precedence over it.
    /// </summary>
    public class WhitespaceProcessorSettings : FileTypeSettingsBase
    {
        private const string SettingWhitespace = "WhitespaceSetting";
        private const string DefaultWhitespaceSetting = "NormalizeWithXmlSpaceOverride";

        public WhitespaceProcessorSettings()
        {
            ResetToDefaults();
        }

        public string WhitespaceSetting { get; set; }

        public override void ResetToDefaults()
        {
            WhitespaceSetting = DefaultWhitespaceSetting;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            WhitespaceSetting = GetSettingFromSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingWhitespace, DefaultWhitespaceSetting);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            UpdateSettingInSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingWhitespace, WhitespaceSetting, DefaultWhitespaceSetting);
        }
    }
}
