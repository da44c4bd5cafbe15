/*
 * Runs a settings page that binds a NumbersSettings object to a WPF view through a view model.
 * GetControl builds the settings object, view model and view on its first call, loading the
 * settings from the page's DataSource bundle. The later lifecycle calls move values between the
 * view model, the settings object and the bundle. OnActivate, ResetToDefaults, Refresh,
 * ValidateInput, Save and Cancel use fields created in GetControl, so GetControl must have run
 * before any of them.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI.Numbers
{
	[GlobalVerifierSettingsPage(Id = "Numbers Settings for QAChecker ID", Name = "NumbersPage_Name", Description = "NumbersPage_Description")]
	internal class NumbersPage: AbstractSettingsPage, IHelpTopic, IProjectAware
	{
		/// <summary>
		/// Not used by the page itself; it is only passed on to the view model.
		/// </summary>
		private readonly IVerificationSettingsPageStrategy _verificationStrategy;
		private NumberSettingsView _view;
		private NumberSettingsViewModel _viewModel;
		private NumbersSettings _controlSettings;

		#region --------------- Constructors ------------------
		public NumbersPage(IVerificationSettingsPageStrategy verifStrategy)
		{
			_verificationStrategy = verifStrategy;
		}

		public IProject Project { get;  set; }
		#endregion

		#region ------------- Public propeties ----------------

		public string HelpTopic => HelpID_Desktop.QA_Checker_Numbers;

		#endregion

		#region ------------- Public Methods ------------------
		public override void OnActivate()
		{
			_viewModel.SetData();
		}

		public override void OnDeactivate()
		{
			Save();
		}

		public override object GetControl()
		{
			// Everything is built once; later calls return the same view until Dispose clears it.
			if (_view == null)
			{
				_controlSettings = new NumbersSettings();
				// The settings are loaded before the view model is built, so the first SetData
				// shows the stored values.
				_controlSettings.PopulateFromSettingsBundle(DataSource, null);
				_viewModel = new NumberSettingsViewModel(_controlSettings, _verificationStrategy, Project);
				_view = new(){ DataContext = _viewModel};
				_viewModel.SetData();
			}
			return _view;
		}


		public override void ResetToDefaults()
		{
			// When the view model reports IsEnabled as false, the stored values and the view are
			// left as they are.
			if (_viewModel.IsEnabled)
			{
				_controlSettings.ResetToDefaults(DataSource);
				_viewModel.SetData();
			}
		}

		public override void Refresh()
		{
			base.Refresh();
			// The settings are reloaded from the bundle first, so SetData pushes the fresh values
			// into the view.
			_controlSettings.PopulateFromSettingsBundle(DataSource, null);
			_viewModel.SetData();
		}

		public override bool ValidateInput()
		{
			return !_viewModel.HasErrors;
		}

		public override void Save()
		{
			// The view model saves its values before the settings object it was built with is
			// written to the bundle, so edits made in the view are included.
			_viewModel.SaveValues();
			_controlSettings.SaveToSettingsBundle(DataSource, null);
		}

		public override void AfterSave()
		{
		}

		public override void Cancel()
		{
			// Only the settings object is reloaded; the view keeps its content until the next
			// SetData from OnActivate or Refresh.
			_controlSettings.PopulateFromSettingsBundle(DataSource, null);
		}

		public override void Dispose()
		{
			// With both cleared, the next GetControl builds a new view and view model;
			// _controlSettings is kept until then.
			_viewModel = null;
			_view = null;
		}
		#endregion
	}
}
