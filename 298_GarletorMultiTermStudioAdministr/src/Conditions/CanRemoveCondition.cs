/*
 * Decides whether the remove action is enabled for the current administrator selection. A shared
 * handler runs on tree, catalog-object, role, user and object-change events. It disables the
 * action when no BaseNode is selected. Otherwise the node's type picks a HandleNode overload,
 * which writes a flag keyed by this class's full type name. GetValue returns that flag only while
 * the service is unlocked.
 */
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	internal class CanRemoveCondition: AdministratorCondition,
	INodeHandler
	{
		#region INodeHandler Members

		public void HandleNode(ServerNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		public void HandleNode(TermbaseNode node)
		{
			// A termbase can be removed only while it is not started.
			AdministratorService.SetActionEnabled(this.GetType().ToString(), !node.IsStarted);    
			this.UpdateValue();
		}

		public void HandleNode(DefinitionNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		public void HandleNode(CatalogNode node)
		{
			// Catalog nodes qualify only when a catalog object is currently selected in the
			// service.
			var catObject = AdministratorService.CatalogObject;
			AdministratorService.SetActionEnabled(this.GetType().ToString(), catObject != null);    
			this.UpdateValue();
		}

		public void HandleNode(PublicObjectsNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		public void HandleNode(RoleObjectsNode node)
		{
			// The as-cast yields null when RoleNode is unset or is not a RoleNode. That keeps the
			// action disabled on the role container until a role is picked.
			var roleNode = AdministratorService.RoleNode as RoleNode;
			AdministratorService.SetActionEnabled(this.GetType().ToString(), roleNode != null);    
			this.UpdateValue();
		}

		public void HandleNode(RoleNode node)
		{
			// Individual roles and users are always removable here, subject to the unlock check in
			// GetValue.
			AdministratorService.SetActionEnabled(this.GetType().ToString(), true);    
			this.UpdateValue();
		}

		public void HandleNode(UserObjectsNode node)
		{
			// The user container follows the same rule as roles: removal is enabled only once a
			// UserNode is selected.
			var userNode = AdministratorService.UserNode as UserNode;
			AdministratorService.SetActionEnabled(this.GetType().ToString(), userNode != null);    
			this.UpdateValue();
		}

		public void HandleNode(UserNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), true);    
			this.UpdateValue();
		}

		#endregion

		#region Private Methods	

		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged ();

            AdministratorService.TreeNodeSelected += _AdministratorService_HandleTreeSelectedNode;

            AdministratorService.CatalogObjectSelected += _AdministratorService_HandleTreeSelectedNode;

			AdministratorService.RoleNodeSelected += _AdministratorService_HandleTreeSelectedNode;

			AdministratorService.UserNodeSelected += _AdministratorService_HandleTreeSelectedNode;

			AdministratorService.ObjectChanged += _AdministratorService_HandleTreeSelectedNode;
		}

		protected override bool GetValue()
		{
			return AdministratorService.GetActionEnabled(this.GetType().ToString()) && AdministratorService.Unlocked;   
		}

		private void _AdministratorService_HandleTreeSelectedNode()
		{
			// Null or non-BaseNode selections disable the action.
			if (!(AdministratorService.TreeNode is BaseNode node))
			{
				AdministratorService.SetActionEnabled(this.GetType().ToString(), false);   
				this.UpdateValue();
				return;
			}

			node.NotifyHandler(this);
		}

		#endregion
	}
}
