/*
 * Exposes whether the term verifier's profile settings page is enabled for a project, as decided
 * by the supplied page strategy, together with the header message to show when it is not.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;

namespace Garletor.Verification.TermVerifier
{
    public class ProfileSettingsViewModel : ValidationViewModelBase
    {
        public ProfileSettingsViewModel(IVerificationSettingsPageStrategy profileSettingsPageStrategy, IProject project)
        {
            IsEnabled = profileSettingsPageStrategy.IsPageEnabledFor(project);
            // The strategy is asked for a message only when the page is disabled; otherwise the
            // header text is empty.
            DisabledHeaderMessage = IsEnabled ? string.Empty : profileSettingsPageStrategy.GetDisabledMessageFor(project);
        }

        public string DisabledHeaderMessage { get; }

        public bool IsEnabled
        {
            get => Get<bool>("IsEnabled");
            set => Set("IsEnabled", value);
        }
    }
}
