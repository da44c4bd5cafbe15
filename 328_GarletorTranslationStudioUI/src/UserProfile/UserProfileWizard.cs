using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.UI.UserProfile;

namespace Garletor.TranslationStudio.UI.UserProfile
{
    /// <summary>
    /// This wizard allows users to manage the user settings stored on the machine.
    /// It can be used to change the user profile, to reset the user settings or to export current user profile settings.
    /// 
    /// The wizard consists of:
    /// - Choose action page
    /// - Backup user settings page
    /// - Select user profile page
    /// - Export user settings page
    /// </summary>
    public class UserProfileWizard : AbstractWizard<IUserProfileWizardData>
    {
        #region Wizard page ids
        private const string ChooseActionWizardPage = "UserProfileWizard.ChooseActionWizardPage";
        private const string SelectUserProfileWizardPage = "UserProfileWizard.SelectUserProfileWizardPage";
        private const string BackupWizardPage = "UserProfileWizard.BackupWizardPage";
        private const string ExportWizardPage = "UserProfileWizard.ExportWizardPage";
        #endregion

        #region Public methods

        public UserProfileWizard(IUserProfileWizardData data, IWizardForm<IUserProfileWizardData> wizardForm)
            : base("UserProfileWizard", data, wizardForm)
        {
            Title = StringResources.UserProfileWizard;
        }
        
        #endregion

        #region AbstractWizard overrides
        /// <summary>
        /// <para>An overriden non-abstract method that is called by the base class when it
        /// initializes itself. Add all the wizard pages in the order that the wizard is
        /// supposed to run in here.</para>
        /// <para>Use IWizard.AddWizardPage to add the wizard pages.</para>
        /// </summary>
        protected override void AddWizardPages()
        {
            // One 48x48 icon is shared by all four page references.
            var icon = new Icon(ImageResources.UserSettings, 48, 48);

            // Pages run in the order added, skipping any whose Available is false. Export goes
            // Choose, Export. Change goes Choose, Backup, Select. Reset goes Choose, Backup.
            // Backup must stay ahead of Select so the backup choice is made before the new profile
            // is picked.
            AddWizardPage(new WizardPageReference<IUserProfileWizardData, ChooseActionWizardPage>(ChooseActionWizardPage,
                StringResources.UserProfileWizard_ChooseActionWizardPage,
                StringResources.UserProfileWizard_ChooseActionWizardPage_Description,
                icon,
                HelpID_Desktop.Manage_User_Profiles_Wizard_User_Profiles));

            AddWizardPage(new WizardPageReference<IUserProfileWizardData, BackupWizardPage>(BackupWizardPage,
                StringResources.UserProfileWizard_BackupWizardPage,
                StringResources.UserProfileWizard_BackupWizardPage_Description,
                icon,
                HelpID_Desktop.Manage_User_Profiles_Backup_User_Settings));

            AddWizardPage(new WizardPageReference<IUserProfileWizardData, SelectUserProfileWizardPage>(SelectUserProfileWizardPage,
                StringResources.UserProfileWizard_SelectUserProfileWizardPage,
                StringResources.UserProfileWizard_SelectUserProfileWizardPage_Description,
                icon,
                HelpID_Desktop.Manage_User_Profiles_Wizard_Select_User_Profile));
            
            AddWizardPage(new WizardPageReference<IUserProfileWizardData, ExportWizardPage>(ExportWizardPage,
                StringResources.UserProfileWizard_ExportWizardPage,
                StringResources.UserProfileWizard_ExportWizardPage_Description,
                icon,
                HelpID_Desktop.Manage_User_Profiles_Wizard_Export_User_Settings));
        }
        #endregion
    }
}
