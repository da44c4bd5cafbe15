using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// The characters the XML writer of a file type writes as entities: the XML entity set, and
    /// numeric character references as placeholders or as text.
    /// </summary>
    public class DefaultWriterXmlEntitySettings : FileTypeSettingsBase
    {
        private const string SettingNumericEntitiesToPlaceholders = "WriterNumericEntitiesToPlaceholders";

        public DefaultWriterXmlEntitySettings()
        {
            ResetToDefaults();
        }

        public bool NumericEntitiesToPlaceholders { get; set; }

        public EntitySettings EntitySettings { get; private set; }

        public override void ResetToDefaults()
        {
            NumericEntitiesToPlaceholders = false;
            EntitySettings = new EntitySettings(true, sets => sets[EntitySetBuilder.WellKnownEntitySetNames.DefaultXMLEntitySet.ToString()].Active = true);
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            NumericEntitiesToPlaceholders = GetSettingFromSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingNumericEntitiesToPlaceholders, false);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            UpdateSettingInSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingNumericEntitiesToPlaceholders, NumericEntitiesToPlaceholders, false);
        }
    }
}
