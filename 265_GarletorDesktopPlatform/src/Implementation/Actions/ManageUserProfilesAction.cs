/*
 * Binds a window command-bar action with the ManageUserProfiles id to opening the user profiles
 * wizard; Execute simply asks the owning window to show that wizard.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
	[StaticAction(Id = "ManageUserProfiles",
		Name = "ManageUserProfilesAction",
		Description = "ManageUserProfilesAction_Description",
		Icon = "UserProfiles",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
		Category = "Category_Window"
	)]
	internal class ManageUserProfilesAction : AbstractStaticAction
	{
		#region AbstractAction implementation

		public override void Execute()
		{
			Window.ShowUserProfilesWizard();
		}

		#endregion	
	}
}
