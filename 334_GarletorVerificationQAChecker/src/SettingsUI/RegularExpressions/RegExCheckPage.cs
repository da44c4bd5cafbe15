/*
 * Hosts a WinForms rule editor inside a WPF view as a settings page for regular-expression checks,
 * and moves values between that editor, a RegExSettings object and the page's DataSource bundle.
 * GetControl builds the view, editor and view model once, loads the settings and subscribes to the
 * save and refresh events. The other members then copy values between the editor, the settings and
 * the bundle. SaveValues reads the editor directly, so GetControl has to run before OnDeactivate,
 * Save or ValidateInput.
 */
using System;
using System.Windows.Forms.Integration;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Themes;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Events;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI.RegularExpressions
{
	[GlobalVerifierSettingsPage(Id = "RegEx Settings for QAChecker ID", Name = "RegExCheckPage_Name", Description = "RegExCheckPage_Description")]
	class RegExCheckPage : AbstractSettingsPage, IHelpTopic, IProjectAware
	{
		private RegExCheck _control;
		private readonly IVerificationSettingsPageStrategy _verificationStrategy;
		private readonly IEventAggregator _eventAggregator;
		private RegularExpressionsView _view;
		private RegularExpressionsViewModel _viewModel;
		
		/// <summary>
		/// GetControl replaces this with a freshly loaded instance; until then the one made in the
		/// constructor holds only defaults.
		/// </summary>
		internal RegExSettings SettingsForRegex { get; set; }
		
		/// <summary>
		/// Subscription handles from the event aggregator, released in Dispose.
		/// </summary>
		private IDisposable _saveSettingsEventListener;
		private IDisposable _refreshSettinsEventListener;

		public RegExCheckPage(IVerificationSettingsPageStrategy verificationStrategy, IEventAggregator eventAggregator)
		{
			_verificationStrategy = verificationStrategy;
			_eventAggregator = eventAggregator;
			SettingsForRegex = new RegExSettings();
		}

		public string HelpTopic => HelpID_Desktop.QA_Checker_Regular_Expressions;

		public IProject Project { get; set; }

		public override void OnDeactivate()
		{
			SaveValues();
		}

		/// <summary>
		/// Copies the editor's three values into the settings and writes them straight to the
		/// bundle, so deactivating the page also persists them.
		/// </summary>
		private void SaveValues()
		{
			SettingsForRegex.RegExRules = _control.RegExRules;
			SettingsForRegex.RegExSeverity = _control.SeverityRegEx;
			SettingsForRegex.CheckRegEx = _control.CheckRegEx;
			SettingsForRegex.SaveToSettingsBundle(DataSource);
		}

		public override void OnActivate()
		{
			SetControlValues();
		}

		private void SetControlValues()
		{
			// Before GetControl runs there is no editor, so activation, refresh or a reset only
			// update the settings object.
			if (_control != null)
			{
				_control.RegExRules = SettingsForRegex.RegExRules;
				_control.SeverityRegEx = SettingsForRegex.RegExSeverity;
				_control.CheckRegEx = SettingsForRegex.CheckRegEx;
			}
		}

		public override object GetControl()
		{
			// Built once; later calls return the same view.
			if (_view == null)
			{
				_control = new RegExCheck();
				_viewModel = new RegularExpressionsViewModel(_verificationStrategy, Project);
				_view = new RegularExpressionsView
				{
					DataContext = _viewModel
				};
				////Include the winforms control inside the XAML
				_view.Host.Child = _control;
				_control.SetUiModeForProject(Project);
				
				SettingsForRegex = new RegExSettings();
				SettingsForRegex.PopulateFromSettingsBundle(DataSource);
				SetControlValues();

				// A page-wide save or refresh event runs this page's own Save or Refresh, and both
				// need the editor created above.
				_saveSettingsEventListener = _eventAggregator.GetEvent<SaveQACheckerSettings>().Subscribe(e => { Save(); });
				_refreshSettinsEventListener = _eventAggregator.GetEvent<QACheckerSettingsRefresh>().Subscribe(e => { Refresh(); });

				_eventAggregator.Publish(new WinFormControlThemeEvent(_control));
			}
			return _view;
		}

		public override void ResetToDefaults()
		{
			if (Project?.IsLCProject == true) return; // don't do messing around in LC Projects
			
			SettingsForRegex.ResetToDefaults(DataSource);
			SetControlValues();
		}

		public override void Refresh()
		{
			base.Refresh();
			
			SettingsForRegex.PopulateFromSettingsBundle(DataSource);
			SetControlValues();
		}

		public override bool ValidateInput()
		{
			return _control.ValidateChildren();
		}

		public override void Save()
		{
			SaveValues();
		}

		public override void AfterSave()
		{ }

		public override void Cancel()
		{
			SettingsForRegex.PopulateFromSettingsBundle(DataSource);
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				// The null check and the clearing of _control make a second Dispose call do
				// nothing.
				_saveSettingsEventListener.Dispose();
				_refreshSettinsEventListener.Dispose();
				_control.Dispose();
				_control = null;
				_view = null;
				_viewModel = null;
			}
		}

	}
}
