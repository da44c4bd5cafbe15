using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// The entities the XML reader of a file type turns into characters: the XML entity set, and
    /// numeric character references as placeholders or as text.
    /// </summary>
    public class DefaultReaderXmlEntitySettings : FileTypeSettingsBase
    {
        private const string SettingNumericEntitiesToPlaceholders = "ReaderNumericEntitiesToPlaceholders";

        public DefaultReaderXmlEntitySettings()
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
