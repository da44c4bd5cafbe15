using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Themes;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.TranslationStudio.Common.TranslationQualityAssessment;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles;
using Event = Garletor.Desktop.Platform.Services.IEventAggregator;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.SeveritySettings
{
	/// <summary>
	/// Settings *page* for the project settings dialog for the "Severity Settings" project setting.
	///
	/// This class handle the interaction between the *page* UI and the TranslationQualityAssessmentSettings
	/// object stored in the project data store.
	/// </summary>
	internal class SeveritySettingsPage : AbstractProjectConfigurationSettingsPage, ISettingsPageSiteAware
	{
		private SeveritySettingsPageControl _control;
		private TranslationQualityAssessmentSettings _settings;
		private readonly ITqaSettingsPageStrategy _tqaSettingsPageStrategy;
		private object _view; // a SeveritySettingsView: kept untyped, so that the page loads where WPF does not
		private TqaSettingsViewModel _viewModel;
		private readonly Event _eventAggregator;

		public SeveritySettingsPage(IProject project, ITqaSettingsPageStrategy tqaSettingsPageSeverity, Event eventAggregator)
		{
			Project = project;
			_tqaSettingsPageStrategy = tqaSettingsPageSeverity;
			_eventAggregator = eventAggregator;
		}

		public override void Refresh()
		{
			// Refresh reloads the grid from the stored settings and discards unsaved grid edits.
			_control.Severities = LoadDataFromSettings.ConvertSettingsToSeverities(_settings.Severities);

			_control.UpdateGrid(0);
		}

		public override void Dispose()
		{
			// Returns early when GetControl was never called, because _control is then null.
			if (_view == null)
			{
				return;
			}

			_control.Dispose();
			_control = null;
			_view = null;
			_viewModel = null;
		}

		public override object GetControl()
		{
			if (_view == null)
			{
				// Runs only on the first call, since the view is cached; later calls reuse the
				// same settings object, control and view.
				_settings = TQASettings.GetSettings(_settings)
							// Fallback
							?? TQASettings.InitializeSettings(_settings, SettingsBundle);

				// The edit begun here stays open until AfterSave calls EndEdit, so the page
				// assumes AfterSave follows a save.
				_settings.BeginEdit();

				_control = new SeveritySettingsPageControl
				{
					TranslationQualityAssessmentSettings = _settings,
					SettingsPageSite = Site,
					Severities = LoadDataFromSettings.ConvertSettingsToSeverities(_settings.Severities)
				};
				_control.SetUiModeForProject(Project);

				_viewModel = new TqaSettingsViewModel(_tqaSettingsPageStrategy, Project);

				var view = new SeveritySettingsView
				{
					DataContext = _viewModel
				};

				// The WinForms control is hosted inside the WPF view, so disposing the control and
				// dropping the view must go together.
				view.Host.Child = _control;
				_view = view;

				// Publishing the theme event after the control exists lets the theme be applied to
				// the new WinForms control.
				_eventAggregator.Publish(new WinFormControlThemeEvent(_control));
			}
			return _view;
		}

		public override void ResetToDefaults()
		{
			// if this is an LC project then don't reset anything
			if (Project?.IsLCProject != true)
			{
				// Clearing only replaces the grid's list in memory; nothing reaches the settings
				// until Save writes the control's severities back.
				_control.Severities = new List<Severity>();
			}
		}

		public override void Save()
		{
			SaveDataToSettings.SaveSeverities(_settings, _control.Severities, SettingsBundle);
		}

		public override void AfterSave()
		{
			// raise event when done with settings changes
			_settings.OnTranslationQualityAssessmentSettingsChanged();
			_settings.EndEdit();
		}

		public ISettingsPageSite Site { get; set; }
	}
}
