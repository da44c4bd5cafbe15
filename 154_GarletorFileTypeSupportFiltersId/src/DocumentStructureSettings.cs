/*
 * Keeps the paragraph style mappings, which are stored in the settings group as one JSON string
 * under "ParagraphStyleMappings", with "[]" as the default. Loading parses the stored text with
 * FromJson, and saving writes ToJson. Reset and a null assignment both give an empty mapping
 * collection, so after construction the property is never null.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Idml
{
    /// <summary>
    /// The document structure settings of the IDML file type (its "Idml_DocumentStructure" page): the context types
    /// that paragraph styles give their paragraphs.
    /// </summary>
    public class DocumentStructureSettings : FileTypeSettingsBase
    {
        private const string SettingParagraphStyleMappings = "ParagraphStyleMappings";
        /// <summary>
        /// The JSON text of an empty list. It is handed as the default both when reading and when
        /// saving the setting.
        /// </summary>
        private const string DefaultParagraphStyleMappings = "[]";

        private ParagraphStyleMappings _paragraphStyleMappings;

        public DocumentStructureSettings()
        {
            ResetToDefaults();
        }

        public ParagraphStyleMappings ParagraphStyleMappings
        {
            get => _paragraphStyleMappings;
            // Replacing null with an empty collection keeps SaveToSettingsBundle's ToJson call
            // from running on null. Change notification fires on every assignment, even an
            // unchanged one.
            set { _paragraphStyleMappings = value ?? new ParagraphStyleMappings(); OnPropertyChanged(SettingParagraphStyleMappings); }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Going through the property setter turns a null result of FromJson into an empty
            // collection and raises the change notification.
            ParagraphStyleMappings = ParagraphStyleMappings.FromJson(GetSettingFromSettingsGroup(group, SettingParagraphStyleMappings, DefaultParagraphStyleMappings));
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingParagraphStyleMappings, ParagraphStyleMappings.ToJson(), DefaultParagraphStyleMappings);
        }

        public override void ResetToDefaults()
        {
            ParagraphStyleMappings = new ParagraphStyleMappings();
        }
    }
}
