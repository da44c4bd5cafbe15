/*
 * Updates the catalog selected in the administrator tree. Execute dispatches the action to the
 * selected node, and only the CatalogNode overload is filled in. It passes the node, together with
 * AdministratorService.CatalogObject, to UpdateCatalog.Update while Unlocked is false. Unlike the
 * start and stop actions, it raises no change notification, and it uses no return value from
 * Update.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Conditions;
using Garletor.MultiTerm.Studio.Administrator.Jobs;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
	[StaticAction(Id = "MultiTerm.Studio.AdministratorUpdateAction",
				  Name = "Administrator_Update_Name",
				  Description = "Administrator_Update_Description",
				  Icon = "Update_Icon",
				  Category = "Category_Administrator",
				  TargetCommandBarSiteType = PluginTargetCommandBarSiteType.DockPaneActionControlBar,
				  TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView",
				  Size = ActionSize.LargeWithText)]
	[RibbonTabLocation(Path = "MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.AdministratorCatalogRibbonGroup")]
	[Condition(typeof(CanUpdateCondition), ConditionResult.Enabled)]
	class UpdateAction : AdministratorAction, INodeHandler
	{
		public override void Execute()
		{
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
		}

		public void HandleNode(DefinitionNode node)
		{
		}

		public void HandleNode(CatalogNode node)
		{
			AdministratorService.Unlocked = false;
			// CatalogObject is read from the shared service at call time, so it reflects whatever
			// the service holds when the command runs.
			UpdateCatalog.Update(node, AdministratorService.CatalogObject);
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
