/*
 * Holds the three values of the embedded content rule and copies them between the object and the
 * settings group named by a file type configuration id. The constructor resets to defaults, so a
 * fresh instance carries the same values that PopulateFromSettingsBundle falls back to and
 * SaveToSettingsBundle passes as defaults. Reset, load and save must keep the same keys and the
 * same defaults.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The settings of embedded content: the text of the elements an XPath selects is handed to another file type
    /// (one of the page's sub-content file type configurations) instead of being extracted as plain text.
    /// </summary>
    public class XmlSubContentSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Keys inside the settings group; if one is renamed, values saved under the old key are no
        /// longer read.
        /// </summary>
        private const string SettingEnableSubContent = "EnableSubContent";
        private const string SettingSubContentXPath = "SubContentXPath";
        private const string SettingSubContentFileTypeConfigurationId = "SubContentFileTypeConfigurationId";

        public XmlSubContentSettings()
        {
            // Without this call the two strings would start as null rather than empty.
            ResetToDefaults();
        }

        public bool EnableSubContent { get; set; }

        public string SubContentXPath { get; set; }

        public string SubContentFileTypeConfigurationId { get; set; }

        public override void ResetToDefaults()
        {
            EnableSubContent = false;
            SubContentXPath = string.Empty;
            SubContentFileTypeConfigurationId = string.Empty;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Each read passes the same fallback that ResetToDefaults sets, false or empty, so
            // loaded and reset values agree.
            EnableSubContent = GetSettingFromSettingsGroup(group, SettingEnableSubContent, false);
            SubContentXPath = GetSettingFromSettingsGroup(group, SettingSubContentXPath, string.Empty);
            SubContentFileTypeConfigurationId = GetSettingFromSettingsGroup(group, SettingSubContentFileTypeConfigurationId, string.Empty);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Each value is written together with its default; these defaults must match
            // ResetToDefaults and the reads above.
            UpdateSettingInSettingsGroup(group, SettingEnableSubContent, EnableSubContent, false);
            UpdateSettingInSettingsGroup(group, SettingSubContentXPath, SubContentXPath, string.Empty);
            UpdateSettingInSettingsGroup(group, SettingSubContentFileTypeConfigurationId, SubContentFileTypeConfigurationId, string.Empty);
        }
    }
}
