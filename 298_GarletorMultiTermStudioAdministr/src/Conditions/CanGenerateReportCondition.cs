/*
 * Enables the generate-report action only for a connected server node whose DisableGenerateReport
 * flag is false. Every other node type handled here switches it off. The state lives in
 * AdministratorService, keyed by this class's full type name, and is recomputed when the tree
 * selection changes or an object changes.
 */
using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	internal class CanGenerateReportCondition: AdministratorCondition,
	INodeHandler
	{
		#region INodeHandler Members

		public void HandleNode(ServerNode node)
		{
			// Example: a connected server with DisableGenerateReport true gives false, and a
			// disconnected server gives false whatever the flag says.
			AdministratorService.SetActionEnabled(this.GetType().ToString(), node.IsConnected() && node.DisableGenerateReport == false);    
			this.UpdateValue();
		}

		public void HandleNode(TermbaseNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);    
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

            // Only these two events trigger a recheck for this condition.
            AdministratorService.TreeNodeSelected += _AdministratorService_HandleTreeSelectedNode;

			AdministratorService.ObjectChanged += _AdministratorService_HandleTreeSelectedNode;
		}

		protected override bool GetValue()
		{
			// The stored flag is combined with Unlocked: if the flag is true but Unlocked is
			// false, the action stays disabled.
			return AdministratorService.GetActionEnabled(this.GetType().ToString()) && AdministratorService.Unlocked;   
		}

		private void _AdministratorService_HandleTreeSelectedNode()
		{
			// A null TreeNode also fails this test, so with nothing selected the action is
			// switched off.
			if (!(AdministratorService.TreeNode is BaseNode node))
			{
				AdministratorService.SetActionEnabled(this.GetType().ToString(), false);   
				this.UpdateValue();
				return;
			}

			// The node receives this handler, so the HandleNode overload for its type can set the
			// flag.
			node.NotifyHandler(this);
		}

		#endregion
	}
}
