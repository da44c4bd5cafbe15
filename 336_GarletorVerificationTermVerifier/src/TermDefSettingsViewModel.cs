/*
 * Asks the page strategy once, at construction, whether the settings page is enabled for the
 * project, and keeps a header message explaining why when it is not.
 */
using System.Windows.Forms;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.Verification.TermVerifier
{
    public class TermDefSettingsViewModel : ValidationViewModelBase
    {
        public TermDefSettingsViewModel(IVerificationSettingsPageStrategy termDefSettingsPageStrategy, IProject project)
        {

            IsEnabled = termDefSettingsPageStrategy.IsPageEnabledFor(project);
            // The message stays empty when the page is enabled, so the strategy is asked for it
            // only when the page is disabled.
            DisabledHeaderMessage = IsEnabled ? string.Empty : termDefSettingsPageStrategy.GetDisabledMessageFor(project);
        }

        public string DisabledHeaderMessage { get; }
        public bool IsEnabled { get => Get<bool>(); set => Set(value); }
    }
}
