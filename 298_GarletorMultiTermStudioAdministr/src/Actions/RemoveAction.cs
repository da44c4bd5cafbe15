/*
 * Adds the Remove command (Ctrl+Alt+M) to the general ribbon group, deleting whichever termbase,
 * catalog, role or user is selected in the administrator tree. Execute hands the selected node
 * this action as its INodeHandler, and each supported node type routes to its own job. Every job
 * runs with AdministratorService.Unlocked false and is followed by an ERemove object change when
 * it reports success. Server, definition and public-objects selections do nothing. Termbase
 * removal also logs in the shared termbase service's connector, refreshes its server termbases and
 * may close the active termbase.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Conditions;
using Garletor.MultiTerm.Studio.Administrator.Jobs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
    [StaticAction(
        Id = "MultiTerm.Studio.AdministratorRemoveAction",
        Name = "Administrator_Remove_Name",
        Description = "Administrator_Remove_Description",
        Icon = "Remove_Icon",
        Category = "Category_Administrator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ApplicationView,
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
        Size = ActionSize.Large
    )]
    [Shortcut(
        Keys.Control | Keys.Alt | Keys.M
    )]
    [Condition(
        typeof(CanRemoveCondition),
        ConditionResult.Enable
    )]
    [RibbonTabLocation(
        Path = "MultiTerm.Studio.HomeRibbon" +
               "/MultiTerm.Studio.AdministratorGeneralRibbonGroup"
    )]
    class RemoveAction : AdministratorAction, INodeHandler
    {
        public override void Execute()
        {
            // A null selection or one that is not a BaseNode makes the command a no-op.
            var node = AdministratorService.TreeNode as BaseNode;
            if (node != null)
                node.NotifyHandler(this);
        }

        #region INodeHandler Members

        public void HandleNode(ServerNode node)
        {

        }

        public void HandleNode(TermbaseNode node)
        {
            AdministratorService.Unlocked = false;
            if (RemoveTermbase.Remove(node))
                AdministratorService.NotifyObjectChange(tAdminChangeType.ERemove);
            AdministratorService.Unlocked = true;

            // This refresh runs whether or not the removal succeeded.
            var service = MultiTermServices.TermbaseService;
            var connector = service.Connector;
            // LogIn and RefreshServerTermbases take the connector by ref, so either may replace
            // it. The final value is stored back on the service even when login fails.
            if (Core.Common.Utilities.ServerLogin.LogIn(ref connector))
                Core.Common.Utilities.TermbaseLoader.RefreshServerTermbases(ref connector);
            service.Connector = connector;
            // If the removed termbase is the one currently open, it is closed, matched by name.
            if (service.ActiveTermbase != null && service.ActiveTermbase.Termbase.Name == node.Name)
                service.CloseTermbase(service.ActiveTermbase);
        }

        public void HandleNode(DefinitionNode node)
        {

        }

        public void HandleNode(CatalogNode node)
        {
            AdministratorService.Unlocked = false;
            // Catalog deletion also needs the shared CatalogObject.
            if (DeleteCatalog.Delete(node, AdministratorService.CatalogObject))
                AdministratorService.NotifyObjectChange(tAdminChangeType.ERemove);
            AdministratorService.Unlocked = true;
        }

        public void HandleNode(PublicObjectsNode node)
        {

        }

        public void HandleNode(RoleObjectsNode node)
        {
            AdministratorService.Unlocked = false;
            // The parent role comes from AdministratorService.RoleNode, and a value that is not a
            // RoleNode reaches DeleteRole.DeleteFromParent as null.
            var parentRoleNode = AdministratorService.RoleNode as RoleNode;
            if (DeleteRole.DeleteFromParent(node, parentRoleNode))
                AdministratorService.NotifyObjectChange(tAdminChangeType.ERemove);
            AdministratorService.Unlocked = true;
        }

        public void HandleNode(RoleNode node)
        {
            AdministratorService.Unlocked = false;
            // This deletes the role node itself, whereas the RoleObjectsNode handler removes a
            // node from its parent role.
            if (DeleteRole.Delete(node))
                AdministratorService.NotifyObjectChange(tAdminChangeType.ERemove);
            AdministratorService.Unlocked = true;
        }

        public void HandleNode(UserObjectsNode node)
        {
            AdministratorService.Unlocked = false;
            // The parent user likewise comes from AdministratorService.UserNode and is null if
            // that is not a UserNode.
            var parentUserNode = AdministratorService.UserNode as UserNode;
            if (RemoveUser.RemoveFromParent(node, parentUserNode))
                AdministratorService.NotifyObjectChange(tAdminChangeType.ERemove);
            AdministratorService.Unlocked = true;
        }

        public void HandleNode(UserNode node)
        {
            AdministratorService.Unlocked = false;
            if (RemoveUser.Remove(node))
                AdministratorService.NotifyObjectChange(tAdminChangeType.ERemove);
            AdministratorService.Unlocked = true;
        }

        #endregion
    }
}
