/*
 * Settings page for the QA Checker length verification, registered through the
 * GlobalVerifierSettingsPage attribute. On the first GetControl call it creates
 * LengthVerificationSettings, fills them from DataSource, and builds the view model and view
 * around them. It also subscribes to the save and refresh events, so the page's Save and Refresh
 * follow those broadcasts.
 */
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Events;
using Garletor.Verification.QAChecker.Settings;
using System;
using Desktop = Garletor.Desktop.Platform.Services;
namespace Garletor.Verification.QAChecker.SettingsUI.LengthVerification
{
     [GlobalVerifierSettingsPage(Id = "Lengh verification Settings for QAChecker ID", Name = "LengthVerification_Name",Description ="LengthVerification_Description")]
    internal class LengthVerificationPage:QAVerificationSettingsPage<LengthVerificationSettings>
    {
        private readonly Desktop.Platform.Services.IEventAggregator _eventAggregator;

        public override string HelpTopic => HelpID_Desktop.QA_Checker_Length_Verification;

        public LengthVerificationPage(IVerificationSettingsPageStrategy verifStrategy , Desktop.Platform.Services.IEventAggregator eventAggregator):base(verifStrategy)
        {
            _eventAggregator = eventAggregator;
        }
        public override object GetControl()
        {
            // Construction and the two subscriptions happen only while View is null, so repeated
            // calls reuse one view and never subscribe twice.
            if (View == null)
            {
                ControlSettings = new LengthVerificationSettings();
                ControlSettings.PopulateFromSettingsBundle(DataSource, null);

                ViewModel = new LengthVerificationViewModel(ControlSettings, VerificationStrategy, Project);
                View = new LengthVerificationView { DataContext = ViewModel };
                // The returned subscriptions are kept in base-class fields rather than discarded.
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
