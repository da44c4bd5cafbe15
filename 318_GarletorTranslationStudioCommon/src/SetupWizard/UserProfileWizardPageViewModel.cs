/*
 * Backs the wizard page for choosing and editing a user profile. It hands list and editing work to
 * a UserProfilesViewModel built from the injected services. The constructor fills the list from
 * the settings service and preselects the first profile. Submit updates the current profile before
 * the base submit runs.
 */
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Settings;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
    public class UserProfileWizardPageViewModel : AbstractWizardPageViewModel<SetupWizardSharedData>
    {
        public UserProfileWizardPageViewModel(IUserSettingsService userSettingsService,
            IMessageService messageService,
            IOpenFileDialog openFileDialog,
            IUserProfileFactory userProfileFactory)
        {
            ProfilesViewModel = new UserProfilesViewModel(userSettingsService, messageService, openFileDialog, userProfileFactory, new FileWrapper());

            PageTitle = StringResources.SetupWizard_UserProfilePage_Title;

            // The profiles are copied into a new observable collection, so the bound list does not
            // share the settings service's collection.
            ProfilesViewModel.UserProfiles = new ObservableCollection<IUserProfile>(userSettingsService.UserProfiles);
            // Indexing at zero assumes the settings service holds at least one profile.
            ProfilesViewModel.SelectedUserProfile = userSettingsService.UserProfiles[0];
        }

        public override string HelpId => "SetupWizard_UserProfilePage";

        public UserProfilesViewModel ProfilesViewModel { get; }

        public override bool Submit()
        {
            // The profile update runs before base.Submit, so it happens before the page completes.
            ProfilesViewModel.UpdateCurrentUserProfile();
            return base.Submit();
        }
    }
}
