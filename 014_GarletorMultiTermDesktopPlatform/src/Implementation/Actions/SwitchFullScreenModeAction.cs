/*
 * Static toggle-button command on F11 that switches the window between full-screen and normal
 * mode; its attribute starts it unchecked.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Actions
{
    [StaticAction(Id = "SwitchFullScreenModeAction",
                  Name = "SwitchFullScreenModeAction",
                  Description = "SwitchFullScreenModeAction_ToolTip",
                  Icon = "SwitchFullScreenModeAction_Icon",
                  Style = ActionStyle.ToggleButton,
                  Checked = false,
                  TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
                  Category = "Category_Window")]
    [Shortcut(Keys.F11)]
    class SwitchFullScreenModeAction : AbstractStaticAction
    {
        public override void Execute()
        {
            // Each run inverts the mode read from the window, so two presses return to the
            // starting state.
            Window.FullScreenMode = !Window.FullScreenMode;
        }
    }
}
