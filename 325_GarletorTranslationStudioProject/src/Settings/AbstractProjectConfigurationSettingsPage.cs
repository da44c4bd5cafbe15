using System.Windows;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	public abstract class AbstractProjectConfigurationSettingsPage : AbstractSettingsPage, IProjectAware,
		IProjectTemplateAware, ILanguageDirectionAware
	{
		private ILanguageDirection _languageDirection;
		/// <summary>
		/// Gets or sets the settings bundle bondable to this settings page.
		/// </summary>
		/// <value>
		/// The settings bundle.
		/// </value>
		public ISettingsBundle SettingsBundle
		{
			// The bundle lives in DataSource; the cast throws if DataSource was set to anything
			// other than an ISettingsBundle.
			get { return (ISettingsBundle)DataSource; }
			set { DataSource = value; }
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
				// Assigning a language pair resets Project and ProjectTemplate from its
				// configuration; a null value throws.
				ProjectConfiguration = value.Configuration;
			}
		}

		protected IProjectConfiguration ProjectConfiguration
		{
			// Project takes precedence over ProjectTemplate when both are set.
			get { return Project ?? (IProjectConfiguration)ProjectTemplate; }
			set
			{
				Project = value as IProject;
				ProjectTemplate = value as IProjectTemplate;
			}
		}
		#endregion
	}
}
