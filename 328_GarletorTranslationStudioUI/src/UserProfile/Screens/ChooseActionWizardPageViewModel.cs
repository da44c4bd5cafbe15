/*
 * Backs the first user-profile wizard page, where checkboxes choose between exporting settings,
 * changing profiles and resetting. Submit turns the checkboxes into a single action in the shared
 * model, and the later pages read that action to decide whether they are shown.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.UI.UserProfile.Screens
{
    public class ChooseActionWizardPageViewModel : AbstractWizardPageViewModel<IUserProfileSharedWizardData>
    {

        public ChooseActionWizardPageViewModel(IUserSettingsService userSettingsService)
        {
            // Null when no current profile exists; the value is only displayed and is never sent
            // to the model.
            CurrentProfileName = userSettingsService.CurrentUserProfile?.Name;

            PageTitle = StringResources.UserProfileWizard_ChooseActionWizardPage;
            PageDescription = StringResources.UserProfileWizard_ChooseActionWizardPage_Description;

            // Export is the default choice.
            IsExportChecked = true;
        }

        public string CurrentProfileName
        {
            get { return Get<string>(); }
            set { Set(value); }
        }

        public bool IsExportChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool IsChangeProfileChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public bool IsResetChecked
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public override string HelpId
        {
            get
            {
                return HelpID_Desktop.Manage_User_Profiles_Wizard_User_Profiles;
            }
        }

        /// <summary>
        /// The checks run in priority order: Export wins if its box is set, then Change. Reset is
        /// the fallback when neither is set, so IsResetChecked is never read.
        /// </summary>
        private UserProfileActionType GetAction()
        {
            if (IsExportChecked)
            {
                return UserProfileActionType.Export;
            }

            if (IsChangeProfileChecked)
            {
                return UserProfileActionType.Change;
            }

            return UserProfileActionType.Reset;
        }

        public override bool Submit()
        {
            _model.Action = GetAction();

            return true;
        }
    }
}
