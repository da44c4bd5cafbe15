/*
 * Settings page for segment exclusions that keeps an ExclusionsSettings object loaded from the
 * DataSource bundle and edits it through a view model bound to a WPF view. GetControl must run
 * first, because it creates the settings, view model and view and subscribes to the global save
 * and refresh events; the other members assume the view model exists. Values travel from settings
 * to view model in SetControlValues and back in SaveValues, and only Save writes them to the
 * bundle.
 */
using System;
using System.ComponentModel;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Events;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI.SegmentExclusion
{
	[GlobalVerifierSettingsPage(Id = "Exclusions Settings for QAChecker ID", Name = "SegmentExclusionPage_Name", Description = "SegmentExclusionPage_Description")]
	class SegmentExclusionPage : AbstractSettingsPage, IHelpTopic, IProjectAware
	{
		private readonly IVerificationSettingsPageStrategy _verificationStrategy;
		private readonly IEventAggregator _eventAggregator;
		private SegmentExclusionView _view;
		private SegmentExclusionViewModel _viewModel;		
		private ExclusionsSettings _controlSettings;
		private IDisposable _saveSettingsEventListener;
		private IDisposable _refreshSettinsEventListener;
		public string HelpTopic => HelpID_Desktop.QA_Checker_Segments_to_Exclude;

		public SegmentExclusionPage(IVerificationSettingsPageStrategy verifStrategy, IEventAggregator eventAggregator)
		{
			_verificationStrategy = verifStrategy;
			_eventAggregator = eventAggregator;
		}

		/// <inheritdoc />
		public IProject Project { get; set; }

		/// <summary>
		/// Copies the view's values into the settings object only; nothing reaches the bundle until
		/// Save.
		/// </summary>
		public override void OnDeactivate()
		{
			_viewModel.SaveValues();
		}

		public override void OnActivate()
		{
     		_viewModel.SetControlValues();
		}

		public override object GetControl()
		{
			if (_view == null)
			{
				_controlSettings = new ExclusionsSettings();
				_controlSettings.PopulateFromSettingsBundle(DataSource);

				_viewModel = new SegmentExclusionViewModel(_controlSettings, _verificationStrategy, Project);
				
				_view = new SegmentExclusionView {DataContext = _viewModel};

				// Fills the view model from the settings just loaded.
				_viewModel.SetControlValues();

				_saveSettingsEventListener = _eventAggregator.GetEvent<SaveQACheckerSettings>().Subscribe(e => { Save(); });
				_refreshSettinsEventListener = _eventAggregator.GetEvent<QACheckerSettingsRefresh>().Subscribe(e => { Refresh(); });
			}
			return _view;
		}

		public override void ResetToDefaults()
		{
			// A disabled page keeps its current values when defaults are requested.
			if (_viewModel.IsEnabled)
			{
				_viewModel.RestControlValues();
			}			
		}

		public override void Refresh()
		{
			base.Refresh();

			_controlSettings.PopulateFromSettingsBundle(DataSource);
			_viewModel.SetControlValues();
		}

		public override bool ValidateInput()
		{
			// Relies on the view model's validation state rather than on a control check.
			return !_viewModel.HasErrors;			
		}

		public override void Save()
		{
			_viewModel.SaveValues();
			_controlSettings.SaveToSettingsBundle(DataSource);
		}

		public override void Cancel()
		{
			// Reloads the settings object from the bundle, dropping edits copied into it; the view
			// model keeps its values until the next SetControlValues.
			_controlSettings.PopulateFromSettingsBundle(DataSource);
		}

		public override void Dispose()
		{
			if (_view != null)
			{
				_saveSettingsEventListener.Dispose();
				_refreshSettinsEventListener.Dispose();
				_view = null;
				_viewModel = null;
			}
		}
	}
}
