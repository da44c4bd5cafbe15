/*
 * Adds a ribbon command to the administrator view that runs the entry-class editing job for a
 * selected termbase node. Execute hands the current tree node this action as its INodeHandler.
 * Only the TermbaseNode overload does any work, and every other node type is ignored. The shared
 * AdministratorService.Unlocked flag is cleared while the job runs and set again once it returns.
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
    /// The command is placed at full size in the termbase ribbon group, and
    /// CanEditEntryClassesCondition decides when it is enabled.
    /// </summary>
    [StaticAction(
        Id = "MultiTerm.Studio.AdministratorEditEntryClassesAction",
        Name = "Administrator_EditEntryClasses_Name",
        Description = "Administrator_EditEntryClasses_Description",
        Icon = "EditEntryClasses_Icon",
        Category = "Category_Administrator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ApplicationView,
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
        Size = ActionSize.Full
    )]
    [Condition(
        typeof(CanEditEntryClassesCondition),
        ConditionResult.Enable
    )]
    [RibbonTabLocation(
        Path = "MultiTerm.Studio.HomeRibbon" +
               "/MultiTerm.Studio.AdministratorTermbaseRibbonGroup"
    )]
    class EditEntryClassesAction : AdministratorAction, INodeHandler
    {
        public override void Execute()
        {
            // The cast yields null when nothing is selected or the selection is not a BaseNode,
            // and the command then does nothing.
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
            // No object-change notification follows the edit, unlike the load, login and remove
            // handlers.
            AdministratorService.Unlocked = false;
            EditEntryClasses.Edit(node);
            AdministratorService.Unlocked = true;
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
