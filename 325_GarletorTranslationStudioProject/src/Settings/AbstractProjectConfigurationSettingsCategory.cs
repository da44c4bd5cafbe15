using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Common.Settings;
using ProjectConfigurationMode = Garletor.Platform.Interfaces.Settings.ProjectConfigurationMode;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	public abstract class AbstractProjectConfigurationSettingsCategory: AbstractSettingsPageCategory,
		IProjectAware, IProjectTemplateAware, ILanguageDirectionAware
	{
		private ILanguageDirection _languageDirection;

		/// <summary>
		/// Gets or sets the project configuration extension mode.
		/// </summary>
		/// <value>
		/// The project configuration extension mode.
		/// </value>
		public ProjectConfigurationMode ChildExtensionModes { get; set; }

		/// <summary>
		/// Returns the category metadata for this category
		/// </summary>
		/// <param name="settingsPageCategoryRegistry"></param>
		/// <returns>Settings page category metadata</returns>
		protected override IEnumerable<ISettingsPageCategoryMetadata> GetCategoryMetadata(ISettingsPageCategoryRegistry settingsPageCategoryRegistry)
		{
			// Only pages registered under this category and sharing at least one mode flag with
			// ChildExtensionModes are listed; with ChildExtensionModes left at zero the filter
			// yields no pages.
			return settingsPageCategoryRegistry.GetAllProjectSettingsPagesMetadata()
				.Where(p => p.ParentSettingsPageCategoryId == Site.Reference.Id &&
				            (p.Mode & ChildExtensionModes) != 0);
		}

		/// <summary>
		/// Create a TS_Category_Reference from a TS_Category_Metadata
		/// </summary>
		/// <param name="metadata"></param>
		/// <returns>A settings page category reference</returns>
		protected override SettingsPageCategoryReference CreateSettingsPageCategoryReference(ISettingsPageCategoryMetadata metadata)
		{
			// Each child reference receives the same configuration and language pair this category
			// holds, so child pages see one consistent project or template.
			return new ProjectConfigurationSettingsPageCategoryReference(metadata, ProjectConfiguration, LanguageDirection)
			{
				Parent = Site.Reference
			};
		}

		#region Implementation of IProjectAware
		/// <summary>
		/// Get or sets the <see cref="IProject"/> set on this object.
		/// </summary>
		public IProject Project { get; set; }

		#endregion

		#region Implementation of IProjectTemplateAware

		public IProjectTemplate ProjectTemplate { get; set; }

		#endregion

		#region Implementation of ILanguageDirectionAware

		public ILanguageDirection LanguageDirection
		{
			get { return _languageDirection; }
			set
			{
				_languageDirection = value;
				// Setting a language pair also replaces Project and ProjectTemplate with that
				// pair's configuration. A null value throws here, before the field is useful.
				ProjectConfiguration = value.Configuration;
			}
		}

		protected IProjectConfiguration ProjectConfiguration
		{
			// Project wins when both are set; null only when neither is set.
			get { return Project ?? (IProjectConfiguration)ProjectTemplate; }
			set
			{
				// Exactly one of Project and ProjectTemplate stays non-null for a project or a
				// template; the other is cleared, so a stale one never overrides the new value.
				Project = value as IProject;
				ProjectTemplate = value as IProjectTemplate;
			}
		}
		#endregion
	}
}
