/*
 * Wraps another settings page so it can serve where a page must know its project, template or
 * language direction, and forwards every settings action to that page. Setting LanguageDirection
 * fills Project or ProjectTemplate from the direction's configuration.
 */
using System.Diagnostics.CodeAnalysis;

using Garletor.Core.Settings;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	[SuppressMessage("ReSharper", "StringLiteralTypo"), SuppressMessage("ReSharper", "CommentTypo")]
	internal class AutomaticTaskSettingsPageAdapter : AbstractSettingsPage, IProjectAware, IProjectTemplateAware, ILanguageDirectionAware
	{
		private readonly AbstractSettingsPage _settingsPage;

		private ILanguageDirection _languageDirection;

		public AutomaticTaskSettingsPageAdapter(AbstractSettingsPage settingsPage)
		{
			_settingsPage = settingsPage;
		}

		#region IProjectAware Members

		public IProject Project { get; set; }

		#endregion

		#region IProjectTemplateAware Members

		public IProjectTemplate ProjectTemplate { get; set; }

		#endregion

		#region ILanguageDirectionAware Members

		public ILanguageDirection LanguageDirection
		{
			get { return _languageDirection; }
			set
			{
				_languageDirection = value;
				ProjectConfiguration = value.Configuration;
			}
		}

		protected IProjectConfiguration ProjectConfiguration
		{
			get
			{
				// Project takes precedence when both are set.
				if (Project != null) return Project;
				if (ProjectTemplate != null) return ProjectTemplate;
				return null;
			}
			set
			{
				// Each cast gives null unless the value has that type, so a value of neither type
				// clears both properties.
				Project = value as IProject;
				ProjectTemplate = value as IProjectTemplate;
			}
		}

		public ISettingsBundle SettingsBundle
		{
			get
			{
				// A null DataSource yields null, and any other object that is not a bundle makes
				// the cast throw.
				return (ISettingsBundle)_settingsPage.DataSource;
			}
			set
			{
				_settingsPage.DataSource = value;
			}
		}

		#endregion

		#region ISettingsAware Members

		public override object GetControl()
		{
			// Pushes the adapter's DataSource to the wrapped page before that page builds its
			// control, which replaces any bundle set through SettingsBundle.
			_settingsPage.DataSource = DataSource;

			return _settingsPage.GetControl();
		}

		public override void Dispose()
		{
			_settingsPage.Dispose();
		}

		public override void ResetToDefaults()
		{
			_settingsPage.ResetToDefaults();
		}

		public override bool ValidateInput()
		{
			return _settingsPage.ValidateInput();
		}

		public override void Save()
		{
			_settingsPage.Save();
		}

		public override void Cancel()
		{
			_settingsPage.Cancel();
		}

		#endregion
	}
}
