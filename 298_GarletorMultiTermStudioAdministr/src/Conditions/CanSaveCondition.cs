/*
 * Enables the save action for definition nodes, and for catalog nodes whose selected catalog
 * object is not the default layout. It disables the action for every other node type handled here.
 * The result is stored in AdministratorService keyed by this class's full type name, and GetValue
 * reports it only while the service is unlocked. It is recalculated only on tree selection and
 * catalog-object selection.
 */
using Garletor.MultiTerm.Client.UI.Viewer;
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	internal class CanSaveCondition: AdministratorCondition,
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
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
			this.UpdateValue();
		}

		public void HandleNode(DefinitionNode node)
		{
			// Definition nodes are always saveable, subject to the unlock check.
			AdministratorService.SetActionEnabled(this.GetType().ToString(), true);    
			this.UpdateValue();
		}

		public void HandleNode(CatalogNode node)
		{
			var catObject = AdministratorService.CatalogObject;
			// Example: no catalog object gives false, and a selected object using the default
			// layout also gives false. Only a selected object with a non-default layout gives
			// true.
			var on = catObject != null && !catObject.IsDefaultLayout();
			AdministratorService.SetActionEnabled(this.GetType().ToString(), on);    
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

            AdministratorService.TreeNodeSelected += _AdministratorService_HandleTreeSelectedNode;

            // Catalog-object selection is subscribed separately because the catalog rule depends
            // on the service's CatalogObject, which can change while the same tree node stays
            // selected.
            AdministratorService.CatalogObjectSelected += _AdministratorService_HandleTreeSelectedNode;
		}

		protected override bool GetValue()
		{
			return AdministratorService.GetActionEnabled(this.GetType().ToString()) && AdministratorService.Unlocked;   
		}

		private void _AdministratorService_HandleTreeSelectedNode()
		{
			// A missing or non-BaseNode selection disables saving.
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
