/*
 * Action whose Execute only asks the studio window to show its user settings dialog; it keeps no
 * state besides the window.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
	class ViewOptionsAction : AbstractAction
	{
		readonly IStudioWindow _studioWindow;
	  
	    public ViewOptionsAction(IStudioWindow studioWindow)
		{
			_studioWindow = studioWindow;
		}

	    public override void Execute()
		{
			_studioWindow.ShowUserSettingsDialog();
		}
	}
}
