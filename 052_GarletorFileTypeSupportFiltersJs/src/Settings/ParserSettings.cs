/*
 * Keeps the parser's one option, which kind of structure information to show, in a field whose
 * setter raises a change notification. The constructor calls ResetToDefaults, so a new instance
 * starts at JsonPath before any bundle is read. Loading and saving both use the settings group of
 * the given file type configuration Id and pass the default to the base helpers.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    /// <summary>
    /// The settings of the JSON parser: what each extracted value shows as its document structure
    /// information.
    /// </summary>
    public class ParserSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Used both as the key in the settings group and as the property name reported by
        /// OnPropertyChanged.
        /// </summary>
        public const string SettingDocumentStructureInformation = "DocumentStructureInformation";

        private const StructureInfoType DefaultDocumentStructureInformation = StructureInfoType.JsonPath;

        private StructureInfoType _documentStructureInformation;

        public ParserSettings()
        {
            ResetToDefaults();
        }

        public StructureInfoType DocumentStructureInformation
        {
            get => _documentStructureInformation;
            set
            {
                _documentStructureInformation = value;
                // Raised on every assignment, even when the value does not change, so resets and
                // loads also notify listeners.
                OnPropertyChanged(SettingDocumentStructureInformation);
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            DocumentStructureInformation = GetSettingFromSettingsGroup(group, SettingDocumentStructureInformation, DefaultDocumentStructureInformation);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingDocumentStructureInformation, DocumentStructureInformation, DefaultDocumentStructureInformation);
        }

        public override void ResetToDefaults()
        {
            DocumentStructureInformation = DefaultDocumentStructureInformation;
        }
    }
}
