/*
 * Backs the user profiles view: the user browses for a settings file, which the factory loads into
 * a profile that is added to the local UserProfiles list and selected, replacing a custom profile
 * of the same name only if the user agrees. Nothing reaches the settings service until
 * UpdateCurrentUserProfile passes the list and selection to it.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;

using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    public class UserProfilesViewModel : ViewModelBase
    {
        #region Fields

        private readonly IUserSettingsService _userSettingsService;
        private readonly IMessageService _messageService;
        private readonly IOpenFileDialog _openFileDialog;
        private readonly IUserProfileFactory _userProfileFactory;
        private readonly IFile _fileWrapper;
       
        #endregion

        #region ctor

        public UserProfilesViewModel(IUserSettingsService userSettingsService, IMessageService messageService, IOpenFileDialog openFileDialog, IUserProfileFactory userProfileFactory, IFile fileWrapper)
        {
            _userSettingsService = userSettingsService;
            _messageService = messageService;
            _openFileDialog = openFileDialog;
            _userProfileFactory = userProfileFactory;
            _fileWrapper = fileWrapper;

            BrowseCommand = new DelegateCommand(ExecuteBrowse);
            // The list starts empty; in this class it grows only through imports made by
            // BrowseCommand.
            UserProfiles = new ObservableCollection<IUserProfile>();
        }

        #endregion

        #region Properties

        public ObservableCollection<IUserProfile> UserProfiles
        {
            // Both properties keep their values in the base class's store keyed by property name,
            // through Get and Set.
            get => Get<ObservableCollection<IUserProfile>>();
            set => Set(nameof(UserProfiles), value);
        }

        public IUserProfile SelectedUserProfile
        {
            get => Get<IUserProfile>();
            set => Set(nameof(SelectedUserProfile), value);
        }
        #endregion

        #region Commands

        public ICommand BrowseCommand { get; }
        #endregion

        #region Methods

        #region *** Public ***
        public void UpdateCurrentUserProfile()
        {
            _userSettingsService.UpdateUserProfiles(UserProfiles, SelectedUserProfile);
        }
        #endregion

        #region *** Private ***

        private void ExecuteBrowse()
        {
            // Restricts the dialog to one existing file matching the settings filter; any result
            // other than OK imports nothing.
            _openFileDialog.CheckFileExists = true;
            _openFileDialog.Filter = StringResources.UserSettingsFileFilter;
            _openFileDialog.Multiselect = false;
            if (_openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                AddUserProfile(_openFileDialog.FileName);
            }
        }

        private void AddUserProfile(string filePath)
        {
            // The file is loaded, and through UserProfilesLoader rewritten on disk, before the
            // overwrite question, so declining still leaves it patched.
            var newUserProfile = _userProfileFactory.CreateUserProfile(filePath, _userSettingsService.BaseSettings, _fileWrapper);
            // Looks up a custom profile with the new profile's name in the settings service; null
            // means none exists.
            var existingUserProfile = _userSettingsService.CustomUserProfiles[newUserProfile.Name];

            if (existingUserProfile != null)
            {
                // Any answer other than Yes leaves the list and selection unchanged.
                if (_messageService.AskYesNoQuestion(String.Format(CultureInfo.CurrentCulture,
                    StringResources.UserSettingsService_ImportUserProfile_Overwrite,
                    newUserProfile.Name)) != Buttons.Yes)
                {
                    return;
                }

                // Removes the service's existing instance from the local list before the new one
                // is added.
                UserProfiles.Remove(existingUserProfile);
            }

            UserProfiles.Add(newUserProfile);
            // The new profile becomes the selection that a later UpdateCurrentUserProfile passes
            // to the service.
            SelectedUserProfile = newUserProfile;
        }

        #endregion

        #endregion
    }
}
