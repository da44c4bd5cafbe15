/*
 * Defines a static action bound to Ctrl+Shift+E and placed in the Setup part of the ribbon
 * application menu, ahead of the user profile entry. Running it opens the server management
 * dialog.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Studio.Editor.Actions
{
    [StaticAction(Id = "MultiTerm.Studio.SetupServersAction",
		Name = "Menu_SetupServers_Name",
		Description = "Menu_SetupServers_Description",
        Icon = "Termbase_SetupServers_Icon",
        TargetCommandBarSiteType = Desktop.Platform.CommandBars.PluginTargetCommandBarSiteType.ApplicationStart,
        Category = "Category_TermEditor")]
    [Shortcut(Keys.Control | Keys.E | Keys.Shift)]
    [Desktop.Platform.CommandBars.Extensions.RibbonApplicationMenuLocation(Path = "ApplicationMenu.Setup", InsertBefore = "ManageUserProfiles")]
    public class SetupServersActtion : AbstractStaticAction
    {
        #region AbstractStaticAction overrides

        public override void Execute()
        {
            // The server connection service is looked up from the window's service context each
            // time the action runs, not held in a field.
            Window.ServiceContext.GetService<IServerConnectionService>().ShowManageServersDialog();
        }

        #endregion
    }
}
