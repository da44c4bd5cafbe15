/*
 * Adds the Save command (Ctrl+Alt+S) to the general ribbon group, saving either a selected
 * definition node or a selected catalog node. Execute passes the current tree node this action as
 * its INodeHandler. The DefinitionNode and CatalogNode overloads are the only ones with bodies.
 * Both jobs run with AdministratorService.Unlocked false and raise no object-change notification.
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
        Id = "MultiTerm.Studio.AdministratorSaveAction",
        Name = "Administrator_Save_Name",
        Description = "Administrator_Save_Description",
        Icon = "Save_Icon",
        Category = "Category_Administrator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ApplicationView,
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
        Size = ActionSize.Large
    )]
    [Shortcut(
        Keys.Control | Keys.Alt | Keys.S
    )]
    [Condition(
        typeof(CanSaveCondition),
        ConditionResult.Enable
    )]
    [RibbonTabLocation(
        Path = "MultiTerm.Studio.HomeRibbon" +
               "/MultiTerm.Studio.AdministratorGeneralRibbonGroup"
    )]
    class SaveAction : AdministratorAction, INodeHandler
    {
        public override void Execute()
        {
            // The cast is null when nothing is selected or the selection is not a BaseNode, and
            // then nothing is saved.
            var node = AdministratorService.TreeNode as BaseNode;
            if (node != null)
                node.NotifyHandler(this);
        }

        #region INodeHandler Members

        /// <summary>
        /// Server and termbase selections are ignored.
        /// </summary>
        public void HandleNode(ServerNode node)
        {

        }

        public void HandleNode(TermbaseNode node)
        {

        }

        public void HandleNode(DefinitionNode node)
        {
            AdministratorService.Unlocked = false;
            // Any save result is ignored, and the flag is restored straight after.
            SaveDefinition.Save(node);
            AdministratorService.Unlocked = true;
        }  

        public void HandleNode(CatalogNode node)
        {
            AdministratorService.Unlocked = false;
            // Catalog saving also receives the shared CatalogObject, the same object passed by
            // ProcessAction and RemoveAction.
            SaveCatalog.Save(node, AdministratorService.CatalogObject);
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
