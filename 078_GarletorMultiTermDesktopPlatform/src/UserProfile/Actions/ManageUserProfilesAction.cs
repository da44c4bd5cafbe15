/*
 * Menu action that opens the user profile wizard as a modal dialog over the application window.
 * Each run builds a new data object, which reads the current profiles and settings when it is
 * constructed, and a new wizard form. The wizard is disposed as soon as the dialog closes.
 */
using System.Drawing;

using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Common.UserProfile;
using Garletor.MultiTerm.Desktop.Platform.WinForms;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile.Actions
{
	/// <summary>
	/// Starts the "Manage User Profile Wizard"
	/// </summary>
    [RibbonApplicationMenuLocation(Path = "ApplicationMenu.Setup", InsertAfter = "ManageCustomersAction")]
    [StaticAction(
		Id = "ManageUserProfiles",
		Name = "ManageUserProfilesAction",
		Description = "ManageUserProfilesAction_Description",
		Icon = "UserProfiles",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
		Category = "Category_Window")]
	public class ManageUserProfilesAction: AbstractStaticAction
	{
		public override void Execute()
		{
			UserProfileWizardData data = new UserProfileWizardData();
			WizardWinForm<IUserProfileWizardData> wizardForm = new WizardWinForm<IUserProfileWizardData>();
			// The using block disposes the wizard right after ShowDialog returns, whether the user
			// finished or cancelled.
			using (UserProfileWizard wizard = new UserProfileWizard(data, wizardForm))
			{
				wizard.ShowDialog(Window.NativeWindow);
			}
		}
	}
}
