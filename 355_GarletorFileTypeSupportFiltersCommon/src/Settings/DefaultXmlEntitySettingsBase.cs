using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// The entity settings an XML reader or writer of a file type starts from: the XML entity set, and
    /// numeric character references as placeholders or as text, kept under the reader's or the writer's key.
    /// </summary>
    public abstract class DefaultXmlEntitySettingsBase : FileTypeSettingsBase
    {
        private readonly string _settingNumericEntitiesToPlaceholders;

        protected DefaultXmlEntitySettingsBase(string settingNumericEntitiesToPlaceholders)
        {
            _settingNumericEntitiesToPlaceholders = settingNumericEntitiesToPlaceholders;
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
            NumericEntitiesToPlaceholders = GetSettingFromSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), _settingNumericEntitiesToPlaceholders, false);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            UpdateSettingInSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId), _settingNumericEntitiesToPlaceholders, NumericEntitiesToPlaceholders, false);
        }
    }
}
