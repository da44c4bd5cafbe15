/*
 * Decides whether the copy action is enabled for the current administrator selection. Six service
 * events all run one shared handler. That handler disables the action when no BaseNode is
 * selected. Otherwise it passes this object to the node, so the HandleNode overload for the node's
 * type stores a flag keyed by this class's full type name. GetValue reads the flag back and also
 * requires the service to be unlocked.
 */
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Remoting;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	internal class CanCopyCondition: AdministratorCondition,
	INodeHandler
	{
		#region INodeHandler Members

		public void HandleNode(ServerNode node)
		{
			// A server qualifies only while it is connected and reports CanCopy.
			AdministratorService.SetActionEnabled(this.GetType().ToString(), node.IsConnected() && node.CanCopy);
			this.UpdateValue();
		}

		public void HandleNode(TermbaseNode node)
		{
			// Termbases qualify when they are remote and not of the Remote terminology type.
			AdministratorService.SetActionEnabled(this.GetType().ToString(), node.IsRemote() && (node.TerminologyType != TerminologyType.Remote));
			this.UpdateValue();
		}

		public void HandleNode(DefinitionNode node)
		{
			AdministratorService.SetActionEnabled(this.GetType().ToString(), false);
			this.UpdateValue();
		}

		public void HandleNode(CatalogNode node)
		{
		    // Catalog nodes are judged by the service's current termbase, not by the node passed
		    // in. The cast throws if TermbaseNode holds any other type.
		    var termbase = (TermbaseNode)AdministratorService.TermbaseNode;
            
		    // Example: a remote, non-Remote-type termbase whose maintenance is not started, needs
		    // no upgrade and is available gives true. If any one of those three status flags is
		    // set, the result is false.
		    bool enabled = termbase.IsRemote() && 
                termbase.TerminologyType != TerminologyType.Remote &&
				termbase.MaintenanceObject.Status.IsStarted == false &&
				termbase.MaintenanceObject.Status.IsUpgradeNeeded == false &&
				termbase.MaintenanceObject.Status.IsUnavailable == false;
			AdministratorService.SetActionEnabled(this.GetType().ToString(), enabled);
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

            // All six subscriptions route to the same handler, so the flag is recomputed on each
            // of these selection events and on object changes.
            AdministratorService.TreeNodeSelected += _AdministratorService_HandleTreeSelectedNode;

            AdministratorService.TermbaseNodeSelected += _AdministratorService_HandleTreeSelectedNode;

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
			// The pattern test also fails on null, so an empty selection disables the action.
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
