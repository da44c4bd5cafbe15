/*
 * Adds or creates an administrator object for the node selected in the administrator tree, as a
 * large ribbon button with shortcut Ctrl+Alt+A that the can-add-create condition enables. Execute
 * hands the action to the selected node, which calls back the HandleNode overload for its own
 * type. Server, catalog, role-folder and user-folder nodes each run a matching create or add job,
 * and every other node type does nothing. Each job runs with the service's Unlocked flag cleared,
 * and an Added change is announced only when the job returns true.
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
	[StaticAction(Id = "MultiTerm.Studio.AdministratorAddCreateAction", 
        Name = "Administrator_AddCreate_Name",
        Description = "Administrator_AddCreate_Description", 
        Icon = "AddCreate_Icon", 
        Category = "Category_Administrator", 
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ActiveDocument, 
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView", 
        Size = ActionSize.Large)]

	[Shortcut(Keys.A | Keys.Control | Keys.Alt)]

	[Condition(typeof(Conditions.CanAddCreateCondition), ConditionResult.Enable)]
	[RibbonTabLocation(Path = @"MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.AdministratorGeneralRibbonGroup")]
 	internal class AddCreateAction : AdministratorAction, INodeHandler
	{
		public override void Execute()
		{	
			// TreeNode may hold nothing or something that is not a BaseNode; either way the cast
			// yields null and the action does nothing.
			BaseNode Node = AdministratorService.TreeNode as BaseNode;
			if (Node != null) 
			{
				Node.NotifyHandler(this);
			}
		}


		public void HandleNode(ServerNode node)
		{
			// Cleared so that conditions whose GetValue also requires Unlocked report false while
			// the job runs.
			AdministratorService.Unlocked = false;

			if (Jobs.CreateTermbase.Create(node))
			{
				AdministratorService.NotifyObjectChange(tAdminChangeType.Added);
			}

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
			AdministratorService.Unlocked = false;

			if (Jobs.CreateCatalog.Create(node))
			{
				AdministratorService.NotifyObjectChange(tAdminChangeType.Added);
			}

			AdministratorService.Unlocked = true;
		}


		public void HandleNode(PublicObjectsNode node)
		{
		}


 		public void HandleNode(RoleObjectsNode node)
		{
			AdministratorService.Unlocked = false;

			if (Jobs.CreateRole.Create(node))
			{
				AdministratorService.NotifyObjectChange(tAdminChangeType.Added);
			}

			AdministratorService.Unlocked = true;
		}


		public void HandleNode(RoleNode node)
		{
		}


		public void HandleNode(UserObjectsNode node)
		{
			AdministratorService.Unlocked = false;

			if (Jobs.AddUser.Add(node))
			{
				AdministratorService.NotifyObjectChange(tAdminChangeType.Added);
			}

			AdministratorService.Unlocked = true;
		}


		public void HandleNode(UserNode node)
		{
		}
	}
}
