/*
 * Defines an F11 toggle action that flips the studio window's full-screen mode, and the metadata
 * that presents it as a large toolbox button with text in the window category, with a changeable
 * shortcut and no declared locations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.Actions
{
    [Shortcut(Keys.F11)]
    class SwitchFullScreenModeAction: AbstractAction
	{
	    private readonly IStudioWindow _studioWindow;

	    public SwitchFullScreenModeAction(IStudioWindow studioWindow)
	    {
	        _studioWindow = studioWindow;

	        // Toggle style lets the button show a checked state, which starts unchecked.
	        Style = ActionStyle.Toggle;
            Checked = false;
	    }

        public override void Execute()
	    {
		    // Reads the current mode and writes its negation, so each run alternates between full
		    // screen and normal.
		    _studioWindow.FullScreenMode = !_studioWindow.FullScreenMode;
	    }
	}

    class SwitchFullScreenModeActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The id is the action class name, so renaming the class changes the id.
        /// </summary>
        public string Id => nameof(SwitchFullScreenModeAction);
        public string Text => StringResources.SwitchFullScreenModeAction_Text;
        public string TooltipText => StringResources.SwitchFullScreenModeAction_ToolTip;
        public Icon Icon => ImageResources.SwitchFullScreenModeAction_Icon;
        public ActionSize Size => ActionSize.LargeWithText;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Toolbox;
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_Window;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        /// <summary>
        /// Links this metadata to the action class it describes.
        /// </summary>
        public Type ActionType => typeof(SwitchFullScreenModeAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
