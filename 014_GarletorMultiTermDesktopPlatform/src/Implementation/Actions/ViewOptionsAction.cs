/*
 * Large window action that opens the user settings dialog. It is available only when at least one
 * user settings page category extension is registered.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
	[Action(Id = "options", 
        Name = "OptionsAction", 
        Description = "OptionsAction_Description", 
        Category = "Category_Window",
        Icon = "UserSettings", 
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        Size     = ActionSize.Large)]
	internal class ViewOptionsAction : AbstractAction
	{
	    public ViewOptionsAction()
	    {
	        // Checked once in the constructor, so categories registered later do not change
	        // Available.
	        Available = StudioPlatform.Studio.PluginRegistry.GetExtensionPoint<UserSettingsPageCategoryAttribute>()
	            .Extensions.Count > 0;
	    }
        
        public override void Execute()
		{
            Window.ShowUserSettingsDialog();
		}
	}
}
