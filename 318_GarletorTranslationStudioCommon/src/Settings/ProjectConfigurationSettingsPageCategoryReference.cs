/*
 * A settings category reference that, once its category object is created, hands that object the
 * project, project template and language direction it was built with. Each value is handed on only
 * if the category implements the matching aware interface. The stored configuration is treated as
 * a project or as a template according to its actual type, so one reference covers both cases.
 */
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.Common.Settings
{
	public class ProjectConfigurationSettingsPageCategoryReference : SettingsPageCategoryReference
	{
		private readonly IProjectConfiguration _projectConfiguration;
		private readonly ILanguageDirection _languageDirection;

		public ProjectConfigurationSettingsPageCategoryReference(ISettingsPageCategoryMetadata settingsPageCategoryMetadata,
			IProjectConfiguration projectConfiguration)
			: base(settingsPageCategoryMetadata)
		{
			_projectConfiguration = projectConfiguration;
		}

		/// <summary>
		/// No configuration is kept with this constructor, so only the language direction can be
		/// handed on.
		/// </summary>
		public ProjectConfigurationSettingsPageCategoryReference(ISettingsPageCategoryMetadata settingsPageCategoryMetadata,
				ILanguageDirection languageDirection)
			: base(settingsPageCategoryMetadata)
		{
			_languageDirection = languageDirection;
		}

		public ProjectConfigurationSettingsPageCategoryReference(ISettingsPageCategoryMetadata settingsPageCategoryMetadata,
			IProjectConfiguration projectConfiguration, ILanguageDirection languageDirection)
			: base(settingsPageCategoryMetadata)
		{
			_projectConfiguration = projectConfiguration;
			_languageDirection = languageDirection;
		}

		protected override void OnSettingsPageCategoryCreated()
		{
			base.OnSettingsPageCategoryCreated();

			var settingsPageCategory = SettingsPageCategory;

			IProjectAware projectAware = settingsPageCategory as IProjectAware;
			if (projectAware != null)
			{
				// The configuration is passed on only when it is an IProject. A template or null
				// leaves Project untouched.
				IProject project = _projectConfiguration as IProject;
				if (project != null)
				{
					projectAware.Project = project;
				}
			}

			IProjectTemplateAware projectTemplateAware = settingsPageCategory as IProjectTemplateAware;
			if (projectTemplateAware != null)
			{
				// The same configuration is tried as a template. Only one of these two casts can
				// succeed, unless one object implements both interfaces.
				IProjectTemplate projectTemplate = _projectConfiguration as IProjectTemplate;
				if (projectTemplate != null)
				{
					projectTemplateAware.ProjectTemplate = projectTemplate;
				}
			}

			// A null direction is never assigned, so any value the category already holds is kept.
			if (_languageDirection != null)
			{
				ILanguageDirectionAware languageDirectionAware = settingsPageCategory as ILanguageDirectionAware;
				if (languageDirectionAware != null)
				{
					languageDirectionAware.LanguageDirection = _languageDirection;
				}
			}
		}
	}
}
