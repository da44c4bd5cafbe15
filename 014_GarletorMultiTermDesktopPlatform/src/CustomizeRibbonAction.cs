/*
 * Defines a window-level action that opens the ribbon customization dialog; the origin-aware
 * overload passes the caller's origin to the dialog factory.
 */
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.InternalUI;
using Garletor.MultiTerm.Desktop.Platform.Properties;
using ActionAttribute = Garletor.MultiTerm.Desktop.Platform.CommandBars.ActionAttribute;

namespace Garletor.MultiTerm.Desktop.Platform
{
    [ActionAttribute(
		Id = "ViewUserInterface_CustomizeRibbon",
		Name = "CustomizeRibbonAction_Name", 
		Description = "CustomizeRibbonAction_Description",
        Icon = "CustomizeRibbonAction_Icon", TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window,
        Category = "Category_Window")]
    class CustomizeRibbonAction : AbstractAction, IOriginAwareAction
    {
        public override void Execute()
        {
            // Calls without an origin are treated as coming from the toolbar.
            Execute(ActionOrigin.Toolbar);
        }

        public void Execute(ActionOrigin origin)
        {
            IDialog dialog = Implementation.InternalUIFactory.Instance.CreateCustomizeRibbonDialog(Window, origin);

            // Shows the dialog as a modal window owned by the window's default owner.
            dialog.ShowDialog(Window.DefaultOwnerWindow);
        }
    }
}
