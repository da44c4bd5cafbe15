/*
 * Offers a small ribbon command that breaks locked entries, and it acts only when the selected
 * tree node is a termbase. Execute passes the action to the selected node so that the node's type
 * picks the HandleNode overload; the termbase overload is the only one with a body. The job runs
 * between clearing and restoring the service's Unlocked flag. Unlike the create and edit actions,
 * it raises no object-change notification afterwards.
 */
using System.Windows.Forms;

using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
	[StaticAction(Id = "MultiTerm.Studio.AdministratorBreakLockedEntriesAction", 
        Name = "Administrator_BreakLockedEntries_Name",
        Description = "Administrator_BreakLockedEntries_Description", 
        Icon = "BreakLockedEntries_Icon", 
        Category = "Category_Administrator", 
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ActiveDocument, 
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView", 
        Size = ActionSize.Small)]

	[Condition(typeof(Conditions.CanBreakLockedEntriesCondition), ConditionResult.Enable)]
	[RibbonTabLocation(Path = @"MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.AdministratorTermbaseRibbonGroup")]
 	internal class BreakLockedEntriesAction : AdministratorAction, INodeHandler
	{
		public override void Execute()
		{	
			// A null or non-BaseNode selection leaves the command without effect.
			BaseNode Node = AdministratorService.TreeNode as BaseNode;
			if (Node != null) 
			{
				Node.NotifyHandler(this);
			}
		}


		public void HandleNode(ServerNode node)
		{
		}


		public void HandleNode(TermbaseNode node)
		{
			AdministratorService.Unlocked = false;

			// Any result from the job is not inspected, so no change is announced here.
			Jobs.BreakLockedEntries.Break(node);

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
	}
}
