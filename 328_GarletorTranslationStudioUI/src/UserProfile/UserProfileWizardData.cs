using System.Collections.Generic;
using System.IO;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.UI.UserProfile
{
    /// <summary>
    /// An implementation of IWizardData for the User Profile wizard.
    /// Contains all the data required to manage user profile settings.
    /// </summary>
    public class UserProfileWizardData : AbstractWizardData, IUserProfileWizardData
    {
        #region Settings keys

        private ISettingsGroup _settings;
        private const string BackupDirectory_Setting = "BackupDirectory";

        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public UserProfileWizardData()
        {
            // Wizard-specific settings live in their own group. Only the backup directory is read
            // from it.
            _settings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup("UserProfileWizardData");
            
            Action = UserProfileAction.Export;
            ShouldCreateBackup = true;
            // The backup file name is formatted from a resource string, with the current profile's
            // name as argument 0.
            var backupFilename = string.Format(StringResources.BackupFilename, GlobalServices.UserSettingsService.CurrentUserProfile.Name);
            // The directory is the stored BackupDirectory setting, or the process's current
            // working directory when none is stored. For example, a stored C:\Backups joined with
            // the formatted name gives C:\Backups\ followed by that name.
            BackupFilePath =
                Path.Combine(_settings.GetSetting(BackupDirectory_Setting, Directory.GetCurrentDirectory()),backupFilename);
            ExportFilePath = string.Empty;
            // Left empty so the export page requires the user to type a name.
            UserProfileName = string.Empty;
            // The export description starts as the current profile's description.
            UserProfileDescription = GlobalServices.UserSettingsService.CurrentUserProfile.Description;

            CurrentUserProfile = GlobalServices.UserSettingsService.CurrentUserProfile;
            // A new list is built from the service's profiles. Adding or removing entries during
            // the wizard therefore leaves the service's collection unchanged until
            // UpdateUserProfiles runs on finish.
            UserProfiles = new List<IUserProfile>(GlobalServices.UserSettingsService.UserProfiles);
        }

        #region IUserProfilewizardData implementation

        /// <summary>
        /// Gets or sets the action type that the wizard will perform - export the settings, change the user profile or reset the settings.
        /// </summary>
        public UserProfileAction Action { get; set; }

        /// <summary>
        /// Should a backup of the currently loaded user profile settings be created before
        /// changing the user profile or resetting the settings. This is true by default.
        /// </summary>
        public bool ShouldCreateBackup { get; set; }

        /// <summary>
        /// The user profile backup file path (should have a .sdlprofile extension). 
        /// This is set to a default value and can be changed through the wizard. This property is ignored if the Action type 
        /// for the wizard is export
        /// </summary>
        public string BackupFilePath { get; set; }

        /// <summary>
        /// If Action type is set to Export, the file that settings will be exported to.
        /// </summary>
        public string ExportFilePath { get; set; }

        /// <summary>
        /// If Action type is set to Export, the name of the exported user profile.
        /// </summary>
        public string UserProfileName { get; set; }

        /// <summary>
        /// If Action type is set to Export, the description of the exported user profile.
        /// </summary>
        public string UserProfileDescription { get; set; }

        /// <summary>
        /// Gets or sets the current user profile.
        /// </summary>
        public IUserProfile CurrentUserProfile { get; set; }

        /// <summary>
        /// Gets or sets the list of user profiles.
        /// </summary>
        public List<IUserProfile> UserProfiles { get; set; }

        #endregion

        #region AbstractWizardData overrides

        /// <summary>
        /// A callback function that is called when the wizard has been completed successfully.
        /// The function is called when the Finish button is pressed and no wizard pages failed
        /// in their OnFinish function.
        /// </summary>
        public override void OnFinish()
        {
            // ShouldCreateBackup defaults to true, so the action is checked too. An Export never
            // produces a backup.
            var backup = ShouldCreateBackup && (Action == UserProfileAction.Change || Action == UserProfileAction.Reset);

            // Flushed before both the backup and the action, so both start from the flushed
            // settings.
            GlobalServices.UserSettingsService.FlushUserSettings();
            
            if (backup)
            {
                // The backup must be taken before Change or Reset replaces the settings. It uses
                // the current profile's own name and description, not the export fields. If it
                // throws, the action below does not run.
                GlobalServices.UserSettingsService.ExportUserSettings(GlobalServices.UserSettingsService.CurrentUserProfile.Name,
                    GlobalServices.UserSettingsService.CurrentUserProfile.Description, BackupFilePath);
            }

            // An action outside the three cases does nothing beyond the flush.
            switch (Action)
            {
                case UserProfileAction.Export:
                    GlobalServices.UserSettingsService.ExportUserSettings(UserProfileName, UserProfileDescription, ExportFilePath);
                    break;
                case UserProfileAction.Change:
                    GlobalServices.UserSettingsService.UpdateUserProfiles(UserProfiles, CurrentUserProfile);
                    break;
                case UserProfileAction.Reset:
                    GlobalServices.UserSettingsService.UserSettings.Reset();
                    break;
            }
        }

        /// <summary>
        /// A callback function that is called when the wizard is cancelled.
        /// The function is called when the Cancel button is pressed.
        /// </summary>
        public override void OnCancel()
        {
        }
        #endregion
    }
}
