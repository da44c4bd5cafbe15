/*
 * Defines a project configuration category that, after base initialisation, adds one project
 * details settings page bound to the category's ProjectConfiguration.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings.ProjectDetails;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	class ProjectSettingsCategory : AbstractProjectConfigurationSettingsCategory
	{
		protected override void OnInit(ISettingsPageCategorySite site)
		{
			// Base initialisation runs before the page reference reads ProjectConfiguration.
			base.OnInit(site);
			AddSettingsPage(new ProjectConfigurationSettingsPageReference<ProjectDetailsSettingsPage>(nameof(ProjectDetailsSettingsPage),
				StringResources.ProjectDetailsSettingsPage_Name,
				StringResources.ProjectDetailsSettingsPage_Description,
				"Project_Settings_Dialog_Box_Project",
				ProjectConfiguration));
		}
	}
}
