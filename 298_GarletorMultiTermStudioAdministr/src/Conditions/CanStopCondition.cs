/*
 * Decides whether the stop command is enabled and mirrors the start check: only a termbase node
 * whose IsStarted is true enables it. Each selection or object change from the service sends the
 * selected node back to the HandleNode overload for its type. That overload records the result in
 * the service under this class's type name and then calls UpdateValue. Every other node type, and
 * an empty selection, records false.
 */
using System.Windows.Forms;

using Garletor.MultiTerm.Studio.Administrator;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Extensions;


namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	internal class CanStopCondition : AdministratorCondition, INodeHandler 

	{
		public void HandleNode(ServerNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false); 

			UpdateValue();
		}

		public void HandleNode(TermbaseNode node)
		{
			// Example: a started termbase stores true here, so stop is offered, while the start
			// condition stores the negation and is not offered.
			AdministratorService.SetActionEnabled(GetType().ToString(), node.IsStarted); 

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

			AdministratorService.TreeNodeSelected += _AdministratorService_HandleTreeSelectedNode;
			AdministratorService.ObjectChanged += _AdministratorService_HandleTreeSelectedNode;
		}


		protected override bool GetValue()
		{
			// The stored flag alone is not enough; the service must also be unlocked, and the
			// actions clear that flag while a job runs.
			return AdministratorService.GetActionEnabled(GetType().ToString()) && AdministratorService.Unlocked;
		}


		private void _AdministratorService_HandleTreeSelectedNode()
		{
			BaseNode Node = AdministratorService.TreeNode as BaseNode;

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
