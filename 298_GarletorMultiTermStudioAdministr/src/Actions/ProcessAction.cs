/*
 * Adds the Process command (Ctrl+Alt+P) to the catalog ribbon group, running catalog processing
 * for a selected catalog node. Execute gives the selected tree node this action as its
 * INodeHandler, and only the CatalogNode overload acts. The job receives both the node and the
 * shared AdministratorService.CatalogObject. It runs with AdministratorService.Unlocked set to
 * false.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Conditions;
using Garletor.MultiTerm.Studio.Administrator.Jobs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
    [StaticAction(
        Id = "MultiTerm.Studio.AdministratorProcessAction",
        Name = "Administrator_Process_Name",
        Description = "Administrator_Process_Description",
        Icon = "Process_Icon",
        Category = "Category_Administrator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ApplicationView,
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
        Size = ActionSize.Large
    )]
    [Shortcut(
        Keys.Control | Keys.Alt | Keys.P
    )]
    [Condition(
        typeof(CanProcessCondition),
        ConditionResult.Enable
    )]
    [RibbonTabLocation(
        Path = "MultiTerm.Studio.HomeRibbon" +
               "/MultiTerm.Studio.AdministratorCatalogRibbonGroup"
    )]
    class ProcessAction : AdministratorAction, INodeHandler
    {
        public override void Execute()
        {
            // Without a BaseNode selection the cast yields null and nothing runs.
            var node = AdministratorService.TreeNode as BaseNode;
            if (node != null)
                node.NotifyHandler(this);
        }

        #region INodeHandler Members

        /// <summary>
        /// Server, termbase and definition nodes are ignored here, as are the object, role and user
        /// nodes below.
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
            // Any result from Process is not examined, and no object change is raised, unlike
            // LoadAction's handler for the same node type.
            ProcessCatalog.Process(node, AdministratorService.CatalogObject);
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
