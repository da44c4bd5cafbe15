/*
 * Settings page for the QA Checker inconsistency checks, registered through the
 * GlobalVerifierSettingsPage attribute. GetControl builds the settings object, the view model and
 * the view on first use, and binds the view to the view model. It also wires the page to the
 * aggregator's save and refresh events, so the page's Save and Refresh run whenever those events
 * are published.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Events;
using Garletor.Verification.QAChecker.Settings;
using Desktop = Garletor.Desktop.Platform.Services;


namespace Garletor.Verification.QAChecker.SettingsUI.Inconsistencies
{
    [GlobalVerifierSettingsPage(Id = "Inconsistencies Settings for QAChecker ID", Name = "InconsistenciesPage_Name",Description ="InconsistenciesPage_Description")]
    internal class InconsistenciesPage:QAVerificationSettingsPage<InconsistenciesSettings>
    {
        private readonly Desktop.Platform.Services.IEventAggregator _eventAggregator;

        public InconsistenciesPage( IVerificationSettingsPageStrategy verificationStrategy,Desktop.Platform.Services.IEventAggregator eventAggregator): base(verificationStrategy)
        {
            _eventAggregator = eventAggregator;
        }
        public override string HelpTopic => HelpID_Desktop.QA_Checker_Inconsistencies;
       
       
        public override object GetControl()
        {
            // View doubles as a created-once flag: later calls return the same view without
            // re-reading settings or subscribing again.
            if (View == null)
            {
                ControlSettings = new InconsistenciesSettings();
                ControlSettings.PopulateFromSettingsBundle(DataSource, null);
                ViewModel = new InconsistenciesViewModel(ControlSettings,VerificationStrategy,Project);
                View = new InconsistenciesView { DataContext = ViewModel };
                // This runs after binding, so the view model's properties are filled from the
                // settings just populated from DataSource.
                ViewModel.ReadValues();
                SaveSettingsEventListener = _eventAggregator.GetEvent<SaveQACheckerSettings>().Subscribe((e) =>
                {
                    Save();
                }
                    );
                RefreshSettinsEventListener = _eventAggregator.GetEvent<QACheckerSettingsRefresh>().Subscribe((e) =>
                {
                    Refresh();
                }
                    );
            }
            return View;
        }
    }
}
