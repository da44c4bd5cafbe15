/*
 * Declares a root settings category for project server settings, shown only in project-template
 * configuration mode. The metadata class places it right after the category whose id is in
 * InsertAfter and names the category class to create. That class, when initialised, adds one
 * settings page that targets the project template.
 */
using System.Drawing;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings
{
    internal class ProjectServerSettingsPageCategoryInfo : 
        IProjectSettingsPageCategoryMetadata
    {
        /// <summary>
        /// The fixed id lets other categories position themselves relative to this one.
        /// </summary>
        public string Id => "ProjectServerSettingsCategory";
        
        public string Name { get; set; } = StringResources.ProjectServerSettingsCategory_Name;

        public string Description { get; set; } = string.Empty;

        /// <summary>
        /// An empty parent id together with IsRoot places this category at the top level.
        /// </summary>
        public string ParentSettingsPageCategoryId =>
            string.Empty;

        public Icon Icon { get; set; } = ImageResources.ProjectServerSettingsCategory_Icon;

        public string HelpTopic => string.Empty;

        public string InsertBefore => null;

        public string InsertAfter => "ProjectTemplate_StartTaskTemplate_SettingsCategory";

        public System.Type SettingsPageCategoryType => typeof(ProjectServerSettingsPageCategory);

        public ProjectConfigurationMode Mode => ProjectConfigurationMode.ProjectTemplate;

        public bool IsRoot => true;
}

    public class ProjectServerSettingsPageCategory : AbstractProjectConfigurationSettingsCategory
    {
        protected override void OnInit(ISettingsPageCategorySite site)
        {
            // Base initialisation runs first so that ProjectTemplate is set before it is passed
            // into the page reference.
            base.OnInit(site);

            // Registers a ProjectServerSettingsPage under the page id given first, with a
            // localized name and description, the help key "Planning_Assignments_Settings" and the
            // template it edits.
            this.AddSettingsPage(
                new ProjectConfigurationSettingsPageReference<ProjectServerSettingsPage>(
                    "ProjectServerSettings_Page",
                    StringResources.ProjectServerSettings_Page_Name,
                    StringResources.ProjectServerSettings_Page_Description,
                    "Planning_Assignments_Settings",
                    ProjectTemplate));
        }
    }
}
