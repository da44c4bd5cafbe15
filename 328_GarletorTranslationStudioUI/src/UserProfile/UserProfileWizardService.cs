/*
 * Performs the user-profile wizard's final step from the data the pages collected. SetSharedData
 * must run before ExecuteFinish. ExecuteFinish flushes the settings, optionally writes a backup of
 * the current profile, then carries out the chosen export, profile change or reset.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.UI.UserProfile
{
    internal class UserProfileWizardService : AbstractWizardBackendService, IUserProfileWizardService
    {
        private readonly IUserSettingsService _userSettingsService;
        private IUserProfileSharedWizardData _model;

        public UserProfileWizardService(IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
        }

        public override void SetSharedData(ISharedWizardData data)
        {
            // The cast throws if the wizard passes any other shared-data type.
            _model = (IUserProfileSharedWizardData)data;
        }

        public override void ExecuteFinish()
        {
            // The action is checked again, so a backup flag left in the model never produces a
            // backup for Export.
            bool shouldCreateBackup = _model.ShouldCreateBackup && (_model.Action == UserProfileActionType.Change || _model.Action == UserProfileActionType.Reset);

            _userSettingsService.FlushUserSettings();

            // The backup runs before the switch, so it captures the current profile's settings as
            // they were before the change or reset.
            if (shouldCreateBackup)
            { 
                _userSettingsService.ExportUserSettings(_userSettingsService.CurrentUserProfile.Name, _userSettingsService.CurrentUserProfile.Description, _model.BackupFilePath);
            }

            switch (_model.Action)
            {
                case UserProfileActionType.Export:
                    _userSettingsService.ExportUserSettings(_model.UserProfileName, _model.UserProfileDescription, _model.ExportFilePath);
                    break;
                case UserProfileActionType.Change:
                    _userSettingsService.UpdateUserProfiles(_model.UserProfiles, _model.CurrentUserProfile);
                    break;
                case UserProfileActionType.Reset:
                    _userSettingsService.UserSettings.Reset();
                    break;
            }
        }
    }
}
