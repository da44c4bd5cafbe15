/*
 * Adds the Logout command (Ctrl+Alt+O) to the administrator view's server ribbon group,
 * disconnecting a selected server node. Execute passes the current tree node this action as its
 * INodeHandler, and only the ServerNode handler has a body. No job class is used here. Unlike the
 * login and report actions in this group, the Unlocked flag is not touched.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Conditions;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
    /// <summary>
    /// CanLogoutCondition decides when the command is enabled.
    /// </summary>
    [StaticAction(
        Id = "MultiTerm.Studio.AdministratorLogoutAction",
        Name = "Administrator_Logout_Name",
        Description = "Administrator_Logout_Description",
        Icon = "Logout_Icon",
        Category = "Category_Administrator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ApplicationView,
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
        Size = ActionSize.Large
    )]
    [Shortcut(
        Keys.Control | Keys.Alt | Keys.O
    )]
    [Condition(
        typeof(CanLogoutCondition),
        ConditionResult.Enable
    )]
    [RibbonTabLocation(
        Path = "MultiTerm.Studio.HomeRibbon" +
               "/MultiTerm.Studio.AdministratorServerRibbonGroup"
    )]
    class LogoutAction : AdministratorAction, INodeHandler
    {
        public override void Execute()
        {
            // The cast is null when nothing is selected or the selection is not a BaseNode, and
            // then nothing happens.
            var node = AdministratorService.TreeNode as BaseNode;
            if (node != null)
                node.NotifyHandler(this);
        }
        #region INodeHandler Members

        public void HandleNode(ServerNode node)
        {
            // ELogout is announced after Disconnect without checking any outcome.
            node.Disconnect();
            AdministratorService.NotifyObjectChange(tAdminChangeType.ELogout);
        }

        /// <summary>
        /// All other node types are ignored.
        /// </summary>
        public void HandleNode(TermbaseNode node)
        {

        }

        public void HandleNode(DefinitionNode node)
        {

        }

        public void HandleNode(CatalogNode node)
        {

        }

        public void HandleNode(PublicObjectsNode node)
        {

        }

        public void HandleNode(RoleObjectsNode node)
        {

        }

        public void HandleNode(RoleNode node)
        {

        }

        public void HandleNode(UserObjectsNode node)
        {

        }

        public void HandleNode(UserNode node)
        {

        }

        #endregion
    }
}
