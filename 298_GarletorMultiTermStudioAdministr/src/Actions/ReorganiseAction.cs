/*
 * Adds the Reorganise command (Ctrl+Alt+R) to the termbase ribbon group, reorganising a selected
 * termbase node. Execute gives the current tree node this action as its INodeHandler, and only the
 * TermbaseNode handler does work. ReorganiseTermbase.Reorganise runs with
 * AdministratorService.Unlocked false. An EReorganise object change is raised only when it returns
 * true, and the flag is restored afterwards in both cases.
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
    /// <summary>
    /// CanReorganiseCondition controls when the command is enabled, and the command sits beside
    /// entry-class editing in the termbase group.
    /// </summary>
    [StaticAction(
        Id = "MultiTerm.Studio.AdministratorReorganiseAction",
        Name = "Administrator_Reorganise_Name",
        Description = "Administrator_Reorganise_Description",
        Icon = "Reorganise_Icon",
        Category = "Category_Administrator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ApplicationView,
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
        Size = ActionSize.Large
    )]
    [Shortcut(
        Keys.Control | Keys.Alt | Keys.R
    )]
    [Condition(
        typeof(CanReorganiseCondition),
        ConditionResult.Enable
    )]
    [RibbonTabLocation(
        Path = "MultiTerm.Studio.HomeRibbon" +
               "/MultiTerm.Studio.AdministratorTermbaseRibbonGroup"
    )]
    class ReorganiseAction : AdministratorAction, INodeHandler
    {
        public override void Execute()
        {
            // No selection, or a selection that is not a BaseNode, leaves the command without
            // effect.
            var node = AdministratorService.TreeNode as BaseNode;
            if (node != null)
                node.NotifyHandler(this);
        }

        #region INodeHandler Members

        /// <summary>
        /// Server nodes and all other node types except TermbaseNode are ignored.
        /// </summary>
        public void HandleNode(ServerNode node)
        {

        }

        public void HandleNode(TermbaseNode node)
        {
            AdministratorService.Unlocked = false;
            // A false result suppresses only the notification, and Unlocked is still set back to
            // true.
            if (ReorganiseTermbase.Reorganise(node))
                AdministratorService.NotifyObjectChange(tAdminChangeType.EReorganise);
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
