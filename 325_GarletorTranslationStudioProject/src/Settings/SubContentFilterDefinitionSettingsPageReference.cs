/*
 * A reference that creates the general page of a sub-content file type under an id built from its
 * definition id. Once the page is created, the reference gives it the profile item and then
 * registers the page on that item, so page and item point at each other.
 */
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// The general page of a sub-content file type, as <see cref="FilterDefinitionSettingsPageReference"/> is of the
    /// others.
    /// </summary>
    internal class SubContentFilterDefinitionSettingsPageReference : SettingsPageReference<SubContentFilterDefinitionSettingsPage>
    {
        private readonly FileTypeDefinitionProfileItem _fileTypeDefinitionProfileItem;

        /// <summary>
        /// string.Concat uses the definition id's ToString, so an id whose text is "X" gives the
        /// page id "XGeneralPage", one per file type.
        /// </summary>
        public SubContentFilterDefinitionSettingsPageReference(FileTypeDefinitionProfileItem fileTypeDefinitionProfileItem)
            : base(string.Concat(fileTypeDefinitionProfileItem.FileTypeDefinition.FileTypeInformation.FileTypeDefinitionId, "GeneralPage"),
                StringResources.GeneralFilterDefinitionsSettingsPage_Name, StringResources.GeneralFilterDefinitionsSettingsPage_Description,
                "File_Type_Information")
        {
            _fileTypeDefinitionProfileItem = fileTypeDefinitionProfileItem;
        }

        protected override void OnSettingsPageCreated(SubContentFilterDefinitionSettingsPage settingPage)
        {
            base.OnSettingsPageCreated(settingPage);
            // Must come before the next line, which reaches the item through this property.
            settingPage.FileTypeDefinitionProfileItem = _fileTypeDefinitionProfileItem;
            settingPage.FileTypeDefinitionProfileItem.FilterDefinitionSettingsPage = settingPage;
        }
    }
}
