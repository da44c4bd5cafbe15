/*
 * Supplies metadata for a root settings category and defines the category class it points to. When
 * that category is initialised, it takes the default project template from the project management
 * service and then runs the base start-task template initialisation.
 */
using System.Drawing;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	class DefaultProjectTemplateStartTaskSettingsInfo : ISettingsPageCategoryMetadata
	{
		public string Name { get; set; } = StringResources.ProjectTemplate_StartTaskTemplate_SettingsCategory;

		public string Description { get; set; } = StringResources.ProjectTemplate_StartTaskTemplate_SettingsCategory_Description;

		public Icon Icon { get; set; } = ImageResources.DefaultTaskSequence;
		public string Id => "ProjectTemplate_StartTaskTemplate_SettingsCategory";
		public string ParentSettingsPageCategoryId => string.Empty;
		public string HelpTopic => string.Empty;
		public string InsertBefore => null;
		public string InsertAfter => "LanguageDirections_Category";
		/// <summary>
		/// Links this metadata to the category class defined below in this file.
		/// </summary>
		public System.Type SettingsPageCategoryType => typeof(DefaultProjectTemplateStartTaskSettingsCategory);
		public bool IsRoot => true;
	}

	class DefaultProjectTemplateStartTaskSettingsCategory : ProjectTemplateStartTaskSettingsCategory
	{
		private readonly IProjectManagementService _projectManagementService;

		public DefaultProjectTemplateStartTaskSettingsCategory(IProjectManagementService projectManagementService)
		{
			_projectManagementService = projectManagementService;
		}

		protected override void OnInit(Desktop.Platform.Settings.ISettingsPageCategorySite site)
		{
			// Set before base.OnInit so the default template is already in place when base
			// initialisation runs.
			ProjectTemplate = _projectManagementService.DefaultProjectTemplate;
			base.OnInit(site);
		}
	}
}
