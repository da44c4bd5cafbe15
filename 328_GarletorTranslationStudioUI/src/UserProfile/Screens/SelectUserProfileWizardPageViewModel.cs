/*
 * Backs the wizard page, shown only for the Change action, where the user picks or edits the
 * active user profile. It hosts a UserProfilesViewModel built from the same services and fills it
 * with a copy of the known profiles and the current selection. On Submit it hands the selected
 * profile and a list snapshot of the profiles to the shared model, and applying them is left to
 * the finish step.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;
using IFile = Garletor.Platform.Interfaces.SystemIO.IFile;

namespace Garletor.TranslationStudio.UI.UserProfile.Screens
{
    public class SelectUserProfileWizardPageViewModel : AbstractWizardPageViewModel<IUserProfileSharedWizardData>
    {
        public SelectUserProfileWizardPageViewModel(
            IUserSettingsService userSettingsService,
            IMessageService messageService,
            IOpenFileDialog openFileDialog,
            IUserProfileFactory userProfileFactory,
            IFile fileWrapper)
        {
            ProfilesViewModel = new UserProfilesViewModel(userSettingsService, messageService, openFileDialog, userProfileFactory, fileWrapper);

            PageTitle = StringResources.UserProfileWizard_SelectUserProfileWizardPage;
            PageDescription = StringResources.UserProfileWizard_SelectUserProfileWizardPage_Description;

            // The ObservableCollection copies the service's profiles into a new collection, so
            // adding or removing entries on this page does not change the service's own list
            // before finish.
            ProfilesViewModel.UserProfiles = new ObservableCollection<Garletor.Desktop.Platform.IUserProfile>(userSettingsService.UserProfiles);
            ProfilesViewModel.SelectedUserProfile = userSettingsService.CurrentUserProfile;
        }

        public UserProfilesViewModel ProfilesViewModel { get; }

        public override string HelpId
        {
            get
            {
                return HelpID_Desktop.Manage_User_Profiles_Wizard_Select_User_Profile;
            }
        }

        public override bool IsAvailable => _model.Action == UserProfileActionType.Change;
        public override bool IsRequired => IsAvailable;

        public override bool Submit()
        {
            _model.CurrentUserProfile = ProfilesViewModel.SelectedUserProfile;
            // ToList takes a snapshot, so later edits to the page's collection do not reach the
            // model until Submit runs again.
            _model.UserProfiles = ProfilesViewModel.UserProfiles.ToList();
            
            return true;
        }
    }
}
