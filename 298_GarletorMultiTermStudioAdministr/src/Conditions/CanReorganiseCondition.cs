/*
 * Enables the reorganise action only when the selected node is a termbase that is not started.
 * Every other node type handled here turns it off. The flag is stored in AdministratorService
 * under this class's full type name and is recomputed when the tree selection or an object
 * changes. GetValue reports the flag only while the service is unlocked.
 */
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	internal class CanReorganiseCondition: AdministratorCondition,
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
			// Example: a started termbase gives false. If an ObjectChanged event arrives after it
			// stops, the recheck gives true.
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
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		public void HandleNode(PublicObjectsNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		public void HandleNode(RoleObjectsNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		public void HandleNode(RoleNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		public void HandleNode(UserObjectsNode node)
		{
			var userNode = AdministratorService.UserNode as UserNode;
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		public void HandleNode(UserNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		#endregion

		#region Private Methods	

		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged ();

            // Both events run the same handler, which reads the current TreeNode rather than any
            // event data.
            AdministratorService.TreeNodeSelected += _AdministratorService_HandleTreeSelectedNode;

			AdministratorService.ObjectChanged += _AdministratorService_HandleTreeSelectedNode;
		}

		protected override bool GetValue()
		{
			return AdministratorService.GetActionEnabled(this.GetType().ToString()) && AdministratorService.Unlocked;   
		}

		private void _AdministratorService_HandleTreeSelectedNode()
		{
			// With nothing selected, or with a selection that is not a BaseNode, reorganise is
			// disabled outright.
			if (!(AdministratorService.TreeNode is BaseNode node))
			{
				AdministratorService.SetActionEnabled(this.GetType().ToString(), false);   
				this.UpdateValue();
				return;
			}
			// Otherwise the node is given this handler, so the overload for its type sets the
			// flag.
			node.NotifyHandler(this);
		}

		#endregion
	}
}
