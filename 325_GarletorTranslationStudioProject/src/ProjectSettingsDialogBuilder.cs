using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Settings;
using Garletor.TranslationStudio.ProjectManagement.Settings;

namespace Garletor.TranslationStudio.ProjectManagement
{
	/// <summary>
	/// Builds the settings dialogs of a project, a project template or a translatable file: the platform's settings
	/// dialog over the project's (template's, file's) settings with the project settings categories the modules
	/// register at its root, each handed the project (template) it works on.
	/// </summary>
	public class ProjectSettingsDialogBuilder : IProjectSettingsDialogBuilder
	{
		private const string FileTypesCategoryId = "FilterAdministratorSettingsCategory";

		private readonly IMessageService _messageService;
		private readonly IDefaultFilterManagerProvider _defaultFilterManagerProvider;
		private readonly ISettingsDialogFactory _settingsDialogFactory;
		private readonly ISettingsPageCategoryRegistry _settingsPageCategoryRegistry;

		public ProjectSettingsDialogBuilder(IMessageService messageService, IDefaultFilterManagerProvider defaultFilterManagerProvider,
			ISettingsDialogFactory settingsDialogFactory, ISettingsPageCategoryRegistry settingsPageCategoryRegistry)
		{
			_messageService = messageService;
			_defaultFilterManagerProvider = defaultFilterManagerProvider;
			_settingsDialogFactory = settingsDialogFactory;
			_settingsPageCategoryRegistry = settingsPageCategoryRegistry;
		}

		public ISettingsDialog CreateProjectSettingsDialog(IProject project)
		{
			return CreateProjectSettingsDialog(project, null);
		}

		public ISettingsDialog CreateProjectSettingsDialog(IProject project, ISettingsUIFilter filter)
		{
			return Create(project, project.Settings, filter, ProjectConfigurationMode.ProjectConfiguration,
				string.Format(StringResources.ProjectSettingsDialog_Title, project.Name));
		}

		/// <summary>
		/// The project's settings dialog with its file types category alone.
		/// </summary>
		public ISettingsDialog CreateProjectSettingsFileTypesDialog(IProject project)
		{
			return CreateProjectSettingsDialog(project, new CategoryFilter(FileTypesCategoryId));
		}

		public ISettingsDialog CreateProjectTemplateSettingsDialog(IProjectTemplate projectTemplate)
		{
			return Create(projectTemplate, projectTemplate.Settings, null, ProjectConfigurationMode.TemplateConfiguration,
				string.Format(StringResources.ProjectTemplateSettingsDialog_Title, projectTemplate.Name));
		}

		/// <summary>
		/// The settings of the file's project, over the file's own settings, after the file's own category (its languages
		/// and file properties), where the dialog opens.
		/// </summary>
		public ISettingsDialog CreateTranslatableFileSettingsDialog(ITranslatableFile translatableFile)
		{
			var info = new FileSettingsPageCategoryInfo();
			var fileCategory = new SettingsPageCategoryReference(new FileSettingsPageCategory(translatableFile, _messageService, _defaultFilterManagerProvider),
				info.Id, info.Name, info.Description, info.HelpTopic) { Icon = info.Icon };
			var dialog = Create(translatableFile.Project, translatableFile.Settings, null, ProjectConfigurationMode.ProjectConfiguration,
				string.Format(StringResources.TranslatableFileSettingsDialog_Title, translatableFile.Filename), fileCategory);
			dialog.ActiveSettingsPageCategory = fileCategory;
			return dialog;
		}

		private ISettingsDialog Create(IProjectConfiguration configuration, object settings, ISettingsUIFilter filter, ProjectConfigurationMode mode, string title,
			ISettingsPageCategoryReference firstCategory = null)
		{
			var dialog = _settingsDialogFactory.CreateSettingsDialog(settings, filter, null, null);
			dialog.Title = title;
			if (firstCategory != null)
			{
				dialog.AddSettingsPageCategory(firstCategory);
			}
			// A category of the default mode (naming neither projects nor templates: verification, TQA) is in both dialogs.
			foreach (var metadata in _settingsPageCategoryRegistry.GetAllProjectSettingsPagesMetadata()
				.Where(m => string.IsNullOrEmpty(m.ParentSettingsPageCategoryId) && ((m.Mode & mode) != 0 || (m.Mode & ProjectConfigurationMode.Both) == ProjectConfigurationMode.Default)))
			{
				dialog.AddSettingsPageCategory(new ProjectConfigurationSettingsPageCategoryReference(metadata, configuration));
			}
			return dialog;
		}

		/// <summary>
		/// Shows one root category (with what it holds) and every page.
		/// </summary>
		private class CategoryFilter : ISettingsUIFilter
		{
			private readonly string _categoryId;

			public CategoryFilter(string categoryId)
			{
				_categoryId = categoryId;
			}

			public bool ShouldDisplay(ISettingsPageCategoryReference settingsPageCategoryReference)
			{
				for (var category = settingsPageCategoryReference; category != null; category = category.Parent)
				{
					if (category.Id == _categoryId)
					{
						return true;
					}
				}
				return false;
			}

			public bool ShouldDisplay(ISettingsPageReference settingsPageReference)
			{
				return true;
			}
		}
	}
}
