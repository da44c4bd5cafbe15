/*
 * Keeps the writer's BOM choice and its xml:lang handling as two strings, and copies them to and
 * from the settings group of one file type configuration. Reset, load and save all use the same
 * defaults, Preserve and ChangeSourceToTarget.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// How the XML writer writes the target: its BOM and what it does with xml:lang values.
    /// </summary>
    public class XmlWriterSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// The BOM default is a named constant, but the xml:lang default is repeated as a literal
        /// in three methods, so a change to either must reach every place it appears.
        /// </summary>
        private const string BomAsOriginal = "Preserve";

        private const string SettingWriteUtf8Bom = "WriteUtf8Bom";
        private const string SettingXmlLang = "XmlLangSetting";

        public XmlWriterSettings()
        {
            ResetToDefaults();
        }

        /// <summary>"Preserve", "AddIfMissing" or "RemoveIfPresent".</summary>
        public string WriteUtf8Bom { get; set; }

        /// <summary>"DoNotChange", "ChangeSourceToTarget" or "ChangeAllToTarget".</summary>
        public string XmlLangSetting { get; set; }

        public override void ResetToDefaults()
        {
            WriteUtf8Bom = BomAsOriginal;
            // Values are not checked against the listed choices here; whatever string is set is
            // stored and loaded as is.
            XmlLangSetting = "ChangeSourceToTarget";
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            WriteUtf8Bom = GetSettingFromSettingsGroup(group, SettingWriteUtf8Bom, BomAsOriginal);
            XmlLangSetting = GetSettingFromSettingsGroup(group, SettingXmlLang, "ChangeSourceToTarget");
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingWriteUtf8Bom, WriteUtf8Bom, BomAsOriginal);
            UpdateSettingInSettingsGroup(group, SettingXmlLang, XmlLangSetting, "ChangeSourceToTarget");
        }
    }
}
