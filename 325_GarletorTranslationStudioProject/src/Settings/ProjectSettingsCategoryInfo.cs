/*
 * Describes the project settings category for the settings dialog. Its name, description and icon
 * come from resources, it is not a root category, and its Mode marks it for project configuration
 * rather than template configuration.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings.ProjectDetails;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    class ProjectSettingsCategoryInfo : IProjectSettingsPageCategoryMetadata
    {
        public string Name { get; set; } = StringResources.ProjectSettingsCategory_Name;

        public string Description { get; set; } = StringResources.ProjectSettingsCategory_Description;

        public Icon Icon { get; set; } = ImageResources.ProjectSettings;
        public string Id => "ProjectSettingsCategory";
        public string ParentSettingsPageCategoryId => string.Empty;
        public string HelpTopic => string.Empty;
        /// <summary>
        /// Positions this category against the category with this Id; InsertAfter is left empty.
        /// </summary>
        public string InsertBefore => "FilterAdministratorSettingsCategory";
        public string InsertAfter => string.Empty;
        public System.Type SettingsPageCategoryType => typeof (ProjectSettingsCategory);
        public ProjectConfigurationMode Mode => ProjectConfigurationMode.ProjectConfiguration;
        public bool IsRoot => false;
    }
}
