/*
 * Defines the project template configuration category, which after base initialisation adds a
 * single template details page bound to ProjectConfiguration.
 */
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	class ProjectTemplateSettingsCategory : AbstractProjectConfigurationSettingsCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			base.OnInit(site);
			// The page name comes from nameof, so it follows the page class name.
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<ProjectTemplateDetailsSettingsPage>(nameof(ProjectTemplateDetailsSettingsPage),
				StringResources.ProjectTemplateDetailsSettingsPage_Name,
				StringResources.ProjectTemplateDetailsSettingsPage_Description,
				"Project_Template_Settings_Dialog_Box_Project_Template",
				ProjectConfiguration));
		}
	}
}
