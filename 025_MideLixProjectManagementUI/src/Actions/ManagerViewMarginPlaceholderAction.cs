/*
 * An action placed on the ribbon's right-side toolbar before TellMeCommandBarAction. It is hidden
 * from users, disabled, shows no label and does nothing when run.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace MideLix.ProjectManagement.UI.Actions
{
    [Action(
    Id = "ManagerViewMarginPlaceholderAction",
    Name = "ManagerViewMarginPlaceholderAction_Name",
    Description = "",
    TargetCommandBarSiteType = PluginTargetCommandBarSiteType.TextEditor,
    Category = "Category_Window",
    VisibleToUsers = false)]
    [RibbonRightSideTabItemsToolbarLocation(InsertBefore = "TellMeCommandBarAction")]
    public class ManagerViewMarginPlaceholderAction : AbstractAction
    {
        public ManagerViewMarginPlaceholderAction()
        {
            Enabled = false;
            // Text and tooltip are cleared, so the toolbar slot shows no label.
            Text = string.Empty;
            ToolTipText = string.Empty;
        }
        
        /// <summary>
        /// Has no body, so running the action changes nothing.
        /// </summary>
        public override void Execute()
        {
        }
    }
}
