/*
 * Keeps the HTML writer's meta charset and UTF-8 byte order mark choices as two notifying
 * properties, and copies them to and from the settings group named by the file type configuration
 * id. Load and save use the same two keys and defaults, and ResetToDefaults sets the defaults
 * through the setters.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings
{
    /// <summary>
    /// How the HTML writer treats the meta charset declaration and the UTF-8 byte order mark of
    /// the target file.
    /// </summary>
    public class HtmlWriterSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Each key names the value in the settings group and in the change notice; renaming one
        /// leaves values saved under the old key unread.
        /// </summary>
        private const string SettingMetaCharsetHandling = "MetaCharsetHandling";
        private const string SettingUtf8BomHandling = "Utf8BomHandling";

        private const MetaCharsetHandling DefaultMetaCharsetHandling = MetaCharsetHandling.AddIfNotPresent;
        private const Utf8BomHandling DefaultUtf8BomHandling = Utf8BomHandling.Preserve;

        private MetaCharsetHandling _metaCharsetHandling;
        private Utf8BomHandling _utf8BomHandling;

        public HtmlWriterSettings()
        {
            ResetToDefaults();
        }

        public MetaCharsetHandling MetaCharsetHandling
        {
            get { return _metaCharsetHandling; }
            // The field is set before notifying, so listeners read the new value.
            set { _metaCharsetHandling = value; OnPropertyChanged(SettingMetaCharsetHandling); }
        }

        public Utf8BomHandling Utf8BomHandling
        {
            get { return _utf8BomHandling; }
            set { _utf8BomHandling = value; OnPropertyChanged(SettingUtf8BomHandling); }
        }

        public override void ResetToDefaults()
        {
            MetaCharsetHandling = DefaultMetaCharsetHandling;
            Utf8BomHandling = DefaultUtf8BomHandling;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Both properties are assigned from the group, so nothing from an earlier load
            // survives and no reset is needed first.
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            MetaCharsetHandling = GetSettingFromSettingsGroup(settingsGroup, SettingMetaCharsetHandling, DefaultMetaCharsetHandling);
            Utf8BomHandling = GetSettingFromSettingsGroup(settingsGroup, SettingUtf8BomHandling, DefaultUtf8BomHandling);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, SettingMetaCharsetHandling, MetaCharsetHandling, DefaultMetaCharsetHandling);
            UpdateSettingInSettingsGroup(settingsGroup, SettingUtf8BomHandling, Utf8BomHandling, DefaultUtf8BomHandling);
        }
    }
}
