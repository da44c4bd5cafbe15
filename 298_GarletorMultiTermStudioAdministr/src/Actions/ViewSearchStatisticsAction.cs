/*
 * Shows search statistics for the termbase selected in the administrator tree. Execute sends the
 * action to the selected BaseNode, and only HandleNode(TermbaseNode) does anything. It clears
 * AdministratorService.Unlocked, calls ViewSearchStatistics.View with the node, and sets Unlocked
 * back to true. No change notice is raised afterwards.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Conditions;
using Garletor.MultiTerm.Studio.Administrator.Jobs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
	[StaticAction(Id = "MultiTerm.Studio.AdministratorViewSearchStatisticsAction",
				  Name = "Administrator_ViewSearchStatistics_Name",
				  Description = "Administrator_ViewSearchStatistics_Description",
				  Icon = "ViewSearchStatistics_Icon",
				  Category = "Category_Administrator",
				  TargetCommandBarSiteType = PluginTargetCommandBarSiteType.DockPaneActionControlBar,
				  TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
				  Size = ActionSize.Large)]
	[RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.AdministratorTermbaseRibbonGroup")]
	[Condition(typeof(CanViewSearchStatisticsCondition), ConditionResult.Enabled)]
	class ViewSearchStatisticsAction : AdministratorAction, INodeHandler
	{
		public override void Execute()
		{
			// The result is null for an empty selection or a non-BaseNode, which ends the command
			// without effect.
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
			// Unlocked stays false until View returns.
			AdministratorService.Unlocked = false;
			ViewSearchStatistics.View(node);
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
