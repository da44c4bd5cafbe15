/*
 * Defines the user profile wizard over the shared profile data and registers four pages: choose
 * action, backup, select profile and export. Each page is added through a reference holding a
 * string key, title, description, icon and help topic, with the page type given as a generic
 * argument. Which pages apply follows their Available checks on the action chosen first. Change
 * enables backup and profile selection, Reset enables only backup and may finish there, and Export
 * enables only the export page.
 */
namespace Garletor.Desktop.Platform.Implementation.Settings.UserProfileWizard
{
	using System.Drawing;

	using Platform.Wizard;

	internal class UserProfileWizard : AbstractWizard<IUserProfileWizardData>
	{
		/// <summary>
		/// Keys are prefixed with the wizard's name. In the type arguments below, the same
		/// identifiers resolve to the page classes, not these strings.
		/// </summary>
		private const string ChooseActionWizardPage = "UserProfileWizard.ChooseActionWizardPage";
		private const string SelectUserProfileWizardPage = "UserProfileWizard.SelectUserProfileWizardPage";
		private const string BackupWizardPage = "UserProfileWizard.BackupWizardPage";
		private const string ExportWizardPage = "UserProfileWizard.ExportWizardPage";

		public UserProfileWizard(IUserProfileWizardData data)
			: base("UserProfileWizard", data)
		{
			Title = StringResources.UserProfileWizard;
		}

		protected override void AddWizardPages()
		{
			// One 48x48 icon is created and shared by all four page references.
			Icon wizardIcon = new Icon(ImageResources.UserSettings, 48, 48);
			AddWizardPage(new WizardPageReference<IUserProfileWizardData, ChooseActionWizardPage>(ChooseActionWizardPage,
				StringResources.UserProfileWizard_ChooseActionWizardPage, StringResources.UserProfileWizard_ChooseActionWizardPage_Description, wizardIcon,
				HelpID_Desktop.Manage_User_Profiles_Wizard_User_Profiles));
			AddWizardPage(new WizardPageReference<IUserProfileWizardData, BackupWizardPage>(BackupWizardPage,
				StringResources.UserProfileWizard_BackupWizardPage, StringResources.UserProfileWizard_BackupWizardPage_Description, wizardIcon,
                HelpID_Desktop.Manage_User_Profiles_Backup_User_Settings));
			AddWizardPage(new WizardPageReference<IUserProfileWizardData, SelectUserProfileWizardPage>(SelectUserProfileWizardPage,
				StringResources.UserProfileWizard_SelectUserProfileWizardPage, StringResources.UserProfileWizard_SelectUserProfileWizardPage_Description, wizardIcon,
                HelpID_Desktop.Manage_User_Profiles_Wizard_Select_User_Profile));
			AddWizardPage(new WizardPageReference<IUserProfileWizardData, ExportWizardPage>(ExportWizardPage,
				StringResources.UserProfileWizard_ExportWizardPage, StringResources.UserProfileWizard_ExportWizardPage_Description, wizardIcon,
                HelpID_Desktop.Manage_User_Profiles_Wizard_Export_User_Settings));
		}
	}
}
