/*
 * Edits the selected administrator object, as a Ctrl+Alt+E ribbon button enabled by the can-edit
 * condition. Execute lets the selected node choose the HandleNode overload for its type.
 * Definition, catalog, role and user nodes are edited directly. The role-folder and user-folder
 * overloads ignore their argument and instead edit the role or user node that the service
 * currently holds. Definition, catalog and role edits announce a Changed notification when their
 * job returns true, user edits announce nothing, and every job runs with the service's Unlocked
 * flag cleared.
 */
using System.Windows.Forms;


using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Studio.Common.Utilities;

namespace Garletor.MultiTerm.Studio.Administrator.Actions
{
	[StaticAction(Id = "MultiTerm.Studio.AdministratorEditAction", 
        Name = "Administrator_Edit_Name",
        Description = "Administrator_Edit_Description", 
        Icon = "Edit_Icon", 
        Category = "Category_Administrator", 
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.ActiveDocument, 
        TargetCommandBarSiteId = "MultiTerm.Studio.AdministratorView", 
        Size = ActionSize.Large)]

	[Shortcut(Keys.E | Keys.Control | Keys.Alt)]

	[Condition(typeof(Conditions.CanEditCondition), ConditionResult.Enable)]
	[RibbonTabLocation(Path = @"MultiTerm.Studio.HomeRibbon/MultiTerm.Studio.AdministratorGeneralRibbonGroup")]
 	internal class EditAction : AdministratorAction, INodeHandler
	{
		public override void Execute()
		{	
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
		}


 		public void HandleNode(DefinitionNode node)
		{
			AdministratorService.Unlocked = false;

			if (Jobs.EditDefinition.Edit(node))
			{
				AdministratorService.NotifyObjectChange(tAdminChangeType.Changed);
			}

			AdministratorService.Unlocked = true;
		}


		public void HandleNode(CatalogNode node)
		{
			AdministratorService.Unlocked = false;

			// The catalog edit receives the service's selected catalog object alongside the node.
			if (Jobs.EditCatalog.Edit(node, AdministratorService.CatalogObject))
			{
				AdministratorService.NotifyObjectChange(tAdminChangeType.Changed);
			}

			AdministratorService.Unlocked = true;
		}


		public void HandleNode(PublicObjectsNode node)
		{
		}


 		public void HandleNode(RoleObjectsNode node)
		{
			AdministratorService.Unlocked = false;
			// The cast yields null when the service's RoleNode is not a RoleNode; the folder node
			// passed in is not used.
			RoleNode Node = AdministratorService.RoleNode as RoleNode;
			if (Jobs.EditRole.Edit(Node))
			{
				AdministratorService.NotifyObjectChange(tAdminChangeType.Changed);
			}

			AdministratorService.Unlocked = true;
		}


		public void HandleNode(RoleNode node)
		{
			AdministratorService.Unlocked = false;

			if (Jobs.EditRole.Edit(node))
			{
				AdministratorService.NotifyObjectChange(tAdminChangeType.Changed);
			}

			AdministratorService.Unlocked = true;
		}


		public void HandleNode(UserObjectsNode node)
		{
			AdministratorService.Unlocked = false;

			// As with roles, the user to edit comes from the service's UserNode and not from the
			// folder node argument.
			UserNode Node = AdministratorService.UserNode as UserNode;
			Jobs.EditUser.Edit(Node);

			AdministratorService.Unlocked = true;
		}


		public void HandleNode(UserNode node)
		{
			AdministratorService.Unlocked = false;

			Jobs.EditUser.Edit(node);

			AdministratorService.Unlocked = true;
		}
	}
}
