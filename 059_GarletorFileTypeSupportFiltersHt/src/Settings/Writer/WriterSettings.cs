/*
 * Keeps three writer choices as enum values and moves them to and from a settings group under
 * fixed keys. Each default is written out three times, in ResetToDefaults, in loading and in
 * saving, so changing one default means changing all three places.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Writer
{
    /// <summary>
    /// How the target file is written: its byte order mark, the charset its meta element names,
    /// and its language attributes.
    /// </summary>
    public class WriterSettings : FileTypeSettingsBase
    {
        private const string SettingBomHandling = "Utf8BomHandling";
        private const string SettingMetaCharHandling = "MetaCharHandling";
        /// <summary>
        /// The writer applies this to both lang and xml:lang attributes, despite the key's name.
        /// </summary>
        private const string SettingLanguageHandling = "XmlLanguageHandling";

        public WriterSettings()
        {
            ResetToDefaults();
        }

        public Utf8BomHandling BomHandling { get; set; }

        public MetaCharHandling MetaCharHandling { get; set; }

        public XmlLanguageHandling LanguageHandling { get; set; }

        public override void ResetToDefaults()
        {
            // With these values, a UTF-8 page gets a BOM only if the original had one, and lang
            // attributes that name the source language are changed to the target.
            BomHandling = Utf8BomHandling.DontAddIfNotPresent;
            MetaCharHandling = MetaCharHandling.ChangeCharsetAddMetaIfNotPresent;
            LanguageHandling = XmlLanguageHandling.ChangeMatchingSourceToTarget;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // No reset is needed first, because each of the three values is overwritten, by its
            // default when the key is missing.
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            BomHandling = GetSettingFromSettingsGroup(group, SettingBomHandling, Utf8BomHandling.DontAddIfNotPresent);
            MetaCharHandling = GetSettingFromSettingsGroup(group, SettingMetaCharHandling, MetaCharHandling.ChangeCharsetAddMetaIfNotPresent);
            LanguageHandling = GetSettingFromSettingsGroup(group, SettingLanguageHandling, XmlLanguageHandling.ChangeMatchingSourceToTarget);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingBomHandling, BomHandling, Utf8BomHandling.DontAddIfNotPresent);
            UpdateSettingInSettingsGroup(group, SettingMetaCharHandling, MetaCharHandling, MetaCharHandling.ChangeCharsetAddMetaIfNotPresent);
            UpdateSettingInSettingsGroup(group, SettingLanguageHandling, LanguageHandling, XmlLanguageHandling.ChangeMatchingSourceToTarget);
        }
    }
}
