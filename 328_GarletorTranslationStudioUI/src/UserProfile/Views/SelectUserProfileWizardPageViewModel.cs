/*
 * Drives the wizard page where, for a Change action, the user picks a user profile from a list. It
 * wraps a UserProfilesViewModel seeded with the service's profiles and its current profile. Submit
 * copies the selection and the list into the shared model set by SetSharedData.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.Implementation.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPF.Wizard.Framework;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.UI.UserProfile.Views
{
	public class SelectUserProfileWizardPageViewModel : AbstractWizardPageViewModel, IUserProfileWizardPageViewModel
	{
		private IUserProfileSharedWizardData _model;
		
		public SelectUserProfileWizardPageViewModel(IUserSettingsService userSettingsService, IMessageService messageService, IOpenFileDialog openFileDialog, IUserProfileFactory userProfileFactory)
		{
			ProfilesViewModel = new UserProfilesViewModel(userSettingsService, messageService, openFileDialog, userProfileFactory);
			Title = StringResources.UserProfileWizard_SelectUserProfileWizardPage;
			Description = StringResources.UserProfileWizard_SelectUserProfileWizardPage_Description;

			// The ObservableCollection constructor copies the service's profiles, so adding or
			// removing items here does not change the service's own collection.
			ProfilesViewModel.UserProfiles = new ObservableCollection<Desktop.Platform.IUserProfile>(userSettingsService.UserProfiles);
			// Starts with the active profile selected.
			ProfilesViewModel.SelectedUserProfile = userSettingsService.CurrentUserProfile;
		}		
		
		public UserProfilesViewModel ProfilesViewModel { get; }
		
		public override string HelpId => Desktop.Platform.HelpID_Desktop.Manage_User_Profiles_Wizard_Select_User_Profile;

		public override int Rank => 3;

		public override Type ViewType => typeof(SelectUserProfileWizardPageView);

		public override bool IsAvailable => _model.Action == UserProfileAction.Change;

		public override bool IsRequired => IsAvailable;

		public override void SetSharedData(ISharedWizardData data)
		{
			_model = (IUserProfileSharedWizardData) data;
		}

		public override bool Submit()
		{
			_model.CurrentUserProfile = ProfilesViewModel.SelectedUserProfile;
			// ToList takes a snapshot, so later edits to the observable collection do not reach
			// the model.
			_model.UserProfiles = ProfilesViewModel.UserProfiles.ToList();			
			return true;
		}		
	}
}
