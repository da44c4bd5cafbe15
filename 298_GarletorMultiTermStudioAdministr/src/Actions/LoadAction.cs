/*
 * Adds the Load command (Ctrl+Alt+L) to the administrator view's catalog ribbon group, loading a
 * catalog for a selected catalog node. Execute hands the selected tree node this action as its
 * INodeHandler, and only the CatalogNode overload has a body. AdministratorService.Unlocked is
 * held false while LoadCatalog.Load runs. A successful load is reported through NotifyObjectChange
 * with ECatalogLoad before the flag is restored.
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
    [StaticAction(
        Id = "MultiTerm.Studio.AdministratorLoadAction",
        Name = "Administrator_Load_Name",
        Description = "Administrator_Load_Description",
        Icon = "Load_Icon",
        Category = "Category_Administrator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ApplicationView,
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
        Size = ActionSize.Large
    )]
    [Shortcut(
        Keys.Control | Keys.Alt | Keys.L
    )]
    [Condition(
        typeof(CanLoadCondition),
        ConditionResult.Enable
    )]
    [RibbonTabLocation(
        Path = "MultiTerm.Studio.HomeRibbon" +
               "/MultiTerm.Studio.AdministratorCatalogRibbonGroup"
    )]
    class LoadAction : AdministratorAction, INodeHandler
    {
        public override void Execute()
        {
            // The cast is null when nothing is selected or the selection is not a BaseNode, and
            // the action is then a no-op.
            var node = AdministratorService.TreeNode as BaseNode;
            if (node != null)
                node.NotifyHandler(this);
        }

        #region INodeHandler Members

        /// <summary>
        /// Server, termbase and definition selections are ignored by this command.
        /// </summary>
        public void HandleNode(ServerNode node)
        {

        }

        public void HandleNode(TermbaseNode node)
        {

        }

        public void HandleNode(DefinitionNode node)
        {

        }

        public void HandleNode(CatalogNode node)
        {
            AdministratorService.Unlocked = false;
            // Load returns a success flag. On false no change is announced, but Unlocked is still
            // set back to true.
            if (LoadCatalog.Load(node))
                AdministratorService.NotifyObjectChange(tAdminChangeType.ECatalogLoad);
            AdministratorService.Unlocked = true;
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
