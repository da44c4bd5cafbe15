/*
 * Starts the termbase selected in the administrator tree. Execute passes the action as a handler
 * to the selected node, and only the TermbaseNode overload does any work. That overload clears
 * AdministratorService.Unlocked, calls StartStopTermbase.Start, raises a ctTermbaseStart change
 * notice only if Start returns true, then sets Unlocked back to true. Every other overload is
 * empty, so running the command on any other node kind changes nothing.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Conditions;
using Garletor.MultiTerm.Studio.Administrator.Jobs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
	[StaticAction(Id = "MultiTerm.Studio.AdministratorStartAction",
				  Name = "Administrator_Start_Name",
				  Description = "Administrator_Start_Description",
				  Icon = "Start_Icon",
				  Category = "Category_Administrator",
				  TargetCommandBarSiteType = PluginTargetCommandBarSiteType.DockPaneActionControlBar,
				  TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
				  Size = ActionSize.LargeWithText)]
	[RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.AdministratorTermbaseRibbonGroup")]
	[Condition(typeof(CanStartCondition), ConditionResult.Enabled)]
	class StartAction : AdministratorAction, INodeHandler
	{
		public override void Execute()
		{
			// The result is null when nothing is selected or the selection is not a BaseNode, and
			// the command then does nothing.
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

			// A false result skips the change notice, so listeners only hear of starts that
			// succeeded.
			if (StartStopTermbase.Start(node))
				AdministratorService.NotifyObjectChange(tAdminChangeType.ctTermbaseStart);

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
