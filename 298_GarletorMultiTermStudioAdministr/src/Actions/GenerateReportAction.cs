/*
 * Adds a large ribbon command to the administrator view's server group that generates a report for
 * a selected server node. Execute passes the current tree node this action as its INodeHandler.
 * Only the ServerNode overload acts, and the other node types fall through to empty handlers.
 * AdministratorService.Unlocked is false while the report job runs.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Conditions;
using Garletor.MultiTerm.Studio.Administrator.Jobs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
    /// <summary>
    /// CanGenerateReportCondition governs when the command is enabled, and unlike the load, login
    /// and save actions it has no keyboard shortcut.
    /// </summary>
    [StaticAction(
        Id = "MultiTerm.Studio.AdministratorGenerateReportAction",
        Name = "Administrator_GenerateReport_Name",
        Description = "Administrator_GenerateReport_Description",
        Icon = "GenerateReport_Icon",
        Category = "Category_Administrator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ApplicationView,
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
        Size = ActionSize.Large
    )]
    [Condition(
        typeof(CanGenerateReportCondition),
        ConditionResult.Enable
    )]
    [RibbonTabLocation(
        Path = "MultiTerm.Studio.HomeRibbon" +
               "/MultiTerm.Studio.AdministratorServerRibbonGroup"
    )]
    class GenerateReportAction : AdministratorAction, INodeHandler
    {
        public override void Execute()
        {
            // The cast returns null when nothing is selected or the selection is not a BaseNode,
            // so nothing runs in that case.
            var node = AdministratorService.TreeNode as BaseNode;
            if (node != null)
                node.NotifyHandler(this);
        }

        #region INodeHandler Members

        public void HandleNode(ServerNode node)
        {
            AdministratorService.Unlocked = false;
            // The job's outcome is not inspected, and no object-change notification is raised
            // afterwards.
            GenerateReport.Generate(node);
            AdministratorService.Unlocked = true;
        }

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
