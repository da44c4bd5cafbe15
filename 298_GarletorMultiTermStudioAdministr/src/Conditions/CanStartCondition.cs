/*
 * Decides whether the start command is enabled, which happens only for a termbase node that is not
 * already started. Whenever the service reports a tree selection or an object change, the selected
 * node dispatches to the HandleNode overload for its type. That overload stores an enabled flag in
 * the service under this condition's type name and calls UpdateValue. GetValue then reads the flag
 * back and also requires the service's Unlocked flag, so the command stays disabled while an
 * administrator job runs.
 */
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;


namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	internal class CanStartCondition : AdministratorCondition, INodeHandler
	{
		public void HandleNode(ServerNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false);

			UpdateValue();
		}

		public void HandleNode(TermbaseNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), !node.IsStarted);

			UpdateValue();
		}

 		public void HandleNode(DefinitionNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false);

			UpdateValue();
		}


		public void HandleNode(CatalogNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false);

			UpdateValue();
		}


		public void HandleNode(PublicObjectsNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false);

			UpdateValue();
		}


 		public void HandleNode(RoleObjectsNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false);

			UpdateValue();
		}


		public void HandleNode(RoleNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false);

			UpdateValue();
		}


		public void HandleNode(UserObjectsNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false);

			UpdateValue();
		}


		public void HandleNode(UserNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false);

			UpdateValue();
		}


		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged();

			// Both events re-run the same evaluation, so the flag also refreshes after an object
			// change even when the selection itself is unchanged.
			AdministratorService.TreeNodeSelected += _AdministratorService_HandleTreeSelectedNode;
			AdministratorService.ObjectChanged += _AdministratorService_HandleTreeSelectedNode;
		}


		protected override bool GetValue()
		{
			return AdministratorService.GetActionEnabled(GetType().ToString()) && AdministratorService.Unlocked;
		}


		private void _AdministratorService_HandleTreeSelectedNode()
		{
			BaseNode Node = AdministratorService.TreeNode as BaseNode;

			// With no BaseNode selected the flag is cleared here, since there is no node to
			// dispatch to.
			if (Node == null)
			{
				AdministratorService.SetActionEnabled(GetType().ToString(), false);

				UpdateValue();
			}
			else
			{
				Node.NotifyHandler(this);
			}
		}
	}
}
