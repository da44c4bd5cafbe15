/*
 * Holds the filter's one setting, the document-properties extract mode, and moves it between this
 * object and the settings group of a file type configuration, with ExtractStandard as the default.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    /// <summary>
    /// The OpenDocument filter's settings: how many document properties are offered for
    /// translation.
    /// </summary>
    public class OdfSettings : FileTypeSettingsBase
    {
        public const string SettingDocumentPropertiesExtractMode = "DocumentPropertiesExtractMode";

        private const DocumentPropertiesExtractMode DefaultDocumentPropertiesExtractMode = DocumentPropertiesExtractMode.ExtractStandard;

        private DocumentPropertiesExtractMode documentPropertiesExtractMode;

        public OdfSettings()
        {
            // Starts from the default, so a new object holds a valid mode before
            // PopulateFromSettingsBundle is called.
            ResetToDefaults();
        }

        public DocumentPropertiesExtractMode DocumentPropertiesExtractMode
        {
            get => documentPropertiesExtractMode;
            set
            {
                documentPropertiesExtractMode = value;
                // The change notice is raised on every assignment, even when the value is the one
                // already held.
                OnPropertyChanged(SettingDocumentPropertiesExtractMode);
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // A group without this setting yields ExtractStandard.
            DocumentPropertiesExtractMode = GetSettingFromSettingsGroup(group, SettingDocumentPropertiesExtractMode, DefaultDocumentPropertiesExtractMode);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Writes under the same key that PopulateFromSettingsBundle reads, with the default
            // passed along.
            UpdateSettingInSettingsGroup(group, SettingDocumentPropertiesExtractMode, DocumentPropertiesExtractMode, DefaultDocumentPropertiesExtractMode);
        }

        public override void ResetToDefaults()
        {
            DocumentPropertiesExtractMode = DefaultDocumentPropertiesExtractMode;
        }
    }
}
