/*
 * Keeps the writer's byte-order-mark choice the same way as the parser settings: a field set
 * through a notifying property, reset in the constructor to DontAddIfNotPresent, and read from or
 * written to the settings group of the file type configuration Id together with that default.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    /// <summary>
    /// The settings of the JSON writer: whether a target file in a UTF encoding starts with a
    /// byte-order mark.
    /// </summary>
    public class WriterSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Used as the stored setting key and as the name passed to OnPropertyChanged.
        /// </summary>
        public const string SettingBomHandling = "BomHandling";

        private const UtfBomHandling DefaultBomHandling = UtfBomHandling.DontAddIfNotPresent;

        private UtfBomHandling _bomHandling;

        public WriterSettings()
        {
            ResetToDefaults();
        }

        public UtfBomHandling BomHandling
        {
            get => _bomHandling;
            set
            {
                _bomHandling = value;
                OnPropertyChanged(SettingBomHandling);
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Assigning through the property means loading from a bundle also raises the change
            // notification.
            BomHandling = GetSettingFromSettingsGroup(group, SettingBomHandling, DefaultBomHandling);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingBomHandling, BomHandling, DefaultBomHandling);
        }

        public override void ResetToDefaults()
        {
            BomHandling = DefaultBomHandling;
        }
    }
}
