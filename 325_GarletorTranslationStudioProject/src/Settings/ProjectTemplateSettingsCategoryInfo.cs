/*
 * Describes the project template settings category. It uses a resource-based name, description and
 * icon, is not a root category, is placed before the category with Id
 * FilterAdministratorSettingsCategory, and has ProjectTemplateConfiguration mode.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	class ProjectTemplateSettingsCategoryInfo : IProjectSettingsPageCategoryMetadata
	{
		public string Name { get; set; } = StringResources.ProjectTemplateSettingsCategory_Name;

		public string Description { get; set; } = StringResources.ProjectTemplateSettingsCategory_Description;

		public Icon Icon { get; set; } = ImageResources.ProjectTemplate;
		public string Id => "ProjectTemplateSettingsCategory";
		public string ParentSettingsPageCategoryId => string.Empty;
		public string HelpTopic => string.Empty;
		public string InsertBefore => "FilterAdministratorSettingsCategory";
		public string InsertAfter => string.Empty;
		public System.Type SettingsPageCategoryType => typeof(ProjectTemplateSettingsCategory);
		/// <summary>
		/// This mode sets it apart from ProjectSettingsCategoryInfo, which has the same
		/// InsertBefore target but uses ProjectConfiguration.
		/// </summary>
		public ProjectConfigurationMode Mode => ProjectConfigurationMode.ProjectTemplateConfiguration;
		public bool IsRoot => false;
	}
}
