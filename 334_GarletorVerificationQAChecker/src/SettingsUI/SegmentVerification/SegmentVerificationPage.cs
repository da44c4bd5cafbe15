/*
 * Presents the segment verification settings as a page whose view is bound to a view model, and
 * keeps a working SegmentVerificationSettings copy of the bundle in DataSource. GetControl builds
 * everything once. It fills the copy from the bundle, pushes it into the view model and subscribes
 * to the aggregator's save and refresh events. Values flow back in two steps: the view model
 * writes into the copy, then the copy writes into the bundle. Cancel, OnActivate, Refresh,
 * ResetToDefaults, Save and ValidateInput use objects that GetControl creates, so GetControl has
 * to run first.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Events;
using Garletor.Verification.QAChecker.Settings;
using System;
using System.Reactive.Linq;

namespace Garletor.Verification.QAChecker.SettingsUI.SegmentVerification
{
    /// <summary>
    /// Settings UI for the segment verification settings
    /// </summary>
    [GlobalVerifierSettingsPage(
        Id = "Segment verification Settings for QAChecker ID",
        Name = nameof(StringResources.SegmentVerificationPage_Name),
        Description = nameof(StringResources.SegmentVerificationPage_Description))]
    class SegmentVerificationPage : AbstractSettingsPage, IHelpTopic, IProjectAware
    {
        private readonly IVerificationSettingsPageStrategy _verificationStrategy;
        private readonly IEventAggregator _eventAggregator;
        private SegmentVerificationSettings _controlSettings;
        private SegmentVerificationView _view;
        private SegmentVerificationViewModel _viewModel;
        /// <summary>
        /// Both subscriptions come from GetControl and are released in Dispose, after which the
        /// page no longer saves or refreshes on aggregator events.
        /// </summary>
        private IDisposable _saveSettingsEventListener;
        private IDisposable _refreshSettinsEventListener;

        public SegmentVerificationPage(
            IVerificationSettingsPageStrategy verificationStrategy,
            IEventAggregator eventAggregator)
        {
            _verificationStrategy = verificationStrategy;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Gets the help topic to associate with the current page.
        /// </summary>
        public string HelpTopic => HelpID_Desktop.QA_Checker_Segments_Verification;

        /// <summary>
        /// Gets or sets the project that is active (can be null).
        /// </summary>
        public IProject Project { get; set; }

        public override void Cancel()
        {
            // Discards unsaved edits in the working copy by reloading it from the bundle; the view
            // model is not updated here, so its properties change only on the next
            // SetControlValues call.
            _controlSettings.PopulateFromSettingsBundle((ISettingsBundle)DataSource);
        }

        public override void Dispose()
        {
            // The view also marks that GetControl ran and subscribed; until then the subscription
            // fields are unset.
            if (_view != null)
            {
                _saveSettingsEventListener.Dispose();
                _refreshSettinsEventListener.Dispose();
                _view = null;
                _viewModel = null;
            }
        }

        public override object GetControl()
        {
            if (_view == null)
            {
                ISettingsBundle bundle = (ISettingsBundle)DataSource;
                _controlSettings = new SegmentVerificationSettings();

                _controlSettings.PopulateFromSettingsBundle(bundle);
                _view = new SegmentVerificationView();

                _viewModel = new(_controlSettings, _verificationStrategy, Project);
                _view.DataContext = _viewModel;

                // Copies the working settings into the view model's bound properties; the view
                // model was just given this same settings object.
                _viewModel.SetControlValues();

                _saveSettingsEventListener = _eventAggregator.GetEvent<SaveQACheckerSettings>()
                    .Subscribe(e =>
                    {
                        Save();
                    });

                _refreshSettinsEventListener = _eventAggregator.GetEvent<QACheckerSettingsRefresh>()
                    .Subscribe(e =>
                    {
                        Refresh();
                    });
            }

            return _view;
        }

        public override void OnActivate()
        {
            _viewModel.SetControlValues();
        }

        public override void OnDeactivate()
        {
            SaveValues();
        }

        public override void Refresh()
        {
            base.Refresh();

            _controlSettings.PopulateFromSettingsBundle((ISettingsBundle)DataSource);
            _viewModel.SetControlValues();
        }

        public override void ResetToDefaults()
        {
            // When the view model reports the page as not enabled, reset does nothing and the
            // working copy stays as loaded.
            if (_viewModel.IsEnabled)
            {
                _controlSettings.ResetToDefaults();
                _viewModel.SetControlValues();
            }
        }

        public override void Save()
        {
            SaveValues();
        }

        public override bool ValidateInput()
        {
            return !_viewModel.HasErrors;
        }

        private void SaveValues()
        {
            // The view model first writes its properties into the working copy, then the copy is
            // written to the bundle; the reverse order would store the previous values.
            _viewModel.SaveValues();
            _controlSettings.SaveToSettingsBundle((ISettingsBundle)DataSource);
        }
    }
}
