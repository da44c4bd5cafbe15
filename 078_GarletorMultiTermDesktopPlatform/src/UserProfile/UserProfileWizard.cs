/*
 * Defines the wizard opened by the user profile menu action. It registers four pages by string id:
 * choose action, backup, select profile and export. The base wizard hands one shared
 * IUserProfileWizardData object to every page through its site. Pages decide for themselves
 * whether they apply; the select-profile page, for example, is available only when the chosen
 * action is Change.
 */
using System.Drawing;

using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
	public class UserProfileWizard : AbstractWizard<IUserProfileWizardData>
	{
		#region Constructors

		public UserProfileWizard(IUserProfileWizardData data, IWizardForm<IUserProfileWizardData> wizardForm)
		   : base("UserProfileWizard", data, wizardForm)
		{
			this.Title = StringResources.UserProfileWizard;
		}
		#endregion Constructors

		#region Wizard Creation

		protected override void AddWizardPages()
		{
			// One 48x48 icon instance is shared by all four page references.
			Icon wizardPageIcon = new Icon(ImageResources.UserSettings, 48, 48);

			// Adds choose action page.
			AddWizardPage(new WizardPageReference<IUserProfileWizardData, ChooseActionWizardPage>(UserProfileWizard.ChooseActionWizardPage,
				StringResources.UserProfileWizard_ChooseActionWizardPage,
				StringResources.UserProfileWizard_ChooseActionWizardPage_Description,
				wizardPageIcon,
				 HelpID_Desktop.Manage_User_Profiles_Wizard_User_Profiles)
				);

			// Adds backup settings page (optional).
			AddWizardPage(new WizardPageReference<IUserProfileWizardData, BackupWizardPage>(UserProfileWizard.BackupWizardPage,
				StringResources.UserProfileWizard_BackupWizardPage,
				StringResources.UserProfileWizard_BackupWizardPage_Description,
				wizardPageIcon,
				HelpID_Desktop.Manage_User_Profiles_Backup_User_Settings)
				);

			// Adds select user profile page (optional)
			AddWizardPage(new WizardPageReference<IUserProfileWizardData, SelectUserProfileWizardPage>(UserProfileWizard.SelectUserProfileWizardPage,
				StringResources.UserProfileWizard_SelectUserProfileWizardPage,
				StringResources.UserProfileWizard_SelectUserProfileWizardPage_Description,
				wizardPageIcon,
				HelpID_Desktop.Manage_User_Profiles_Wizard_Select_User_Profile)
				);

			// Adds export page (optional).
			AddWizardPage(new WizardPageReference<IUserProfileWizardData, ExportWizardPage>(UserProfileWizard.ExportWizardPage,
				StringResources.UserProfileWizard_ExportWizardPage,
				StringResources.UserProfileWizard_ExportWizardPage_Description,
				wizardPageIcon,
				HelpID_Desktop.Manage_User_Profiles_Wizard_Export_User_Settings)
				);
		}
		#endregion Wizard Creation

		#region Private Static Fields

		/// <summary>
		/// These constants have the same names as the page classes. AddWizardPages therefore writes
		/// UserProfileWizard.X to pass the string id, while the unqualified name in the type
		/// argument still means the page class.
		/// </summary>
		private const string ChooseActionWizardPage = "UserProfileWizard.ChooseActionWizardPage";
		private const string SelectUserProfileWizardPage = "UserProfileWizard.SelectUserProfileWizardPage";
		private const string BackupWizardPage = "UserProfileWizard.BackupWizardPage";
		private const string ExportWizardPage = "UserProfileWizard.ExportWizardPage";

		#endregion Private Static Fields
	}
}
