/*
 * Adds the Login command (Ctrl+Alt+I) to the server ribbon group of the administrator view,
 * signing in to a selected server node. Execute gives the current tree node this action as its
 * INodeHandler, and only the ServerNode handler does anything. ServerLogin.Login runs with
 * AdministratorService.Unlocked false. A successful login raises an ELogin object change before
 * Unlocked returns to true.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Conditions;
using Garletor.MultiTerm.Studio.Administrator.Jobs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
    /// <summary>
    /// Enablement comes from CanLoginCondition, and the command shares the server group with logout
    /// and report generation.
    /// </summary>
    [StaticAction(
        Id = "MultiTerm.Studio.AdministratorLoginAction",
        Name = "Administrator_Login_Name",
        Description = "Administrator_Login_Description",
        Icon = "Login_Icon",
        Category = "Category_Administrator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ApplicationView,
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
        Size = ActionSize.Large
    )]
    [Shortcut(
        Keys.Control | Keys.Alt | Keys.I
    )]
    [Condition(
        typeof(CanLoginCondition),
        ConditionResult.Enable
    )]
    [RibbonTabLocation(
        Path = "MultiTerm.Studio.HomeRibbon" +
               "/MultiTerm.Studio.AdministratorServerRibbonGroup"
    )]
    class LoginAction : AdministratorAction, INodeHandler
    {
        public override void Execute()
        {
            // A null selection or one that is not a BaseNode leaves the command without effect.
            var node = AdministratorService.TreeNode as BaseNode;
            if (node != null)
                node.NotifyHandler(this);
        }

        #region INodeHandler Members

        public void HandleNode(ServerNode node)
        {
            AdministratorService.Unlocked = false;
            // Only a true result announces ELogin. On false the flag is still restored and nothing
            // else changes.
            if (ServerLogin.Login(node))
                AdministratorService.NotifyObjectChange(tAdminChangeType.ELogin);
            AdministratorService.Unlocked = true;
        }

        /// <summary>
        /// Every node type other than ServerNode is ignored by this command.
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
