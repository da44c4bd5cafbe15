/*
 * Stops the termbase selected in the administrator tree. Execute hands the action to the selected
 * node as an INodeHandler, and only the TermbaseNode overload acts. It clears
 * AdministratorService.Unlocked, calls StartStopTermbase.Stop, raises ctTermbaseStop only when
 * Stop returns true, and then restores Unlocked. Selecting any other node kind leaves everything
 * untouched.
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
	[StaticAction(Id = "MultiTerm.Studio.AdministratorStopAction",
				  Name = "Administrator_Stop_Name",
				  Description = "Administrator_Stop_Description",
				  Icon = "Stop_Icon",
				  Category = "Category_Administrator",
				  TargetCommandBarSiteType = PluginTargetCommandBarSiteType.DockPaneActionControlBar,
				  TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
				  Size = ActionSize.LargeWithText)]
	[RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.AdministratorTermbaseRibbonGroup")]
	[Condition(typeof(CanStopCondition), ConditionResult.Enabled)]
	class StopAction : AdministratorAction, INodeHandler
	{
		public override void Execute()
		{
			var node = AdministratorService.TreeNode as BaseNode;

			// The result is null when nothing is selected or the selection is not a BaseNode, and
			// the null check then ends the command.
			if (node != null)
				node.NotifyHandler(this);
		}

		#region INodeHandler Members

		public void HandleNode(ServerNode node)
		{
		}

		public void HandleNode(TermbaseNode node)
		{
			// Unlocked is false for the whole Stop call and is set back to true whatever Stop
			// returns.
			AdministratorService.Unlocked = false;

			if (StartStopTermbase.Stop(node))
				AdministratorService.NotifyObjectChange(tAdminChangeType.ctTermbaseStop);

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
