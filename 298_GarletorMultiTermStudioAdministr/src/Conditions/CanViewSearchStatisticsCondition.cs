/*
 * Enables viewing search statistics for termbase nodes and for no other node type. When the
 * service reports a new tree selection, the selected node dispatches to the HandleNode overload
 * for its type. That overload stores true or false in the service under this class's type name and
 * calls UpdateValue, and GetValue returns the stored flag only while the service is also unlocked.
 * Unlike the start and stop checks, it does not listen for object changes, and its answer depends
 * on the node type alone.
 */
using Microsoft.Win32;
using System.Windows.Forms;

using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions{
	internal class CanViewSearchStatisticsCondition : AdministratorCondition, INodeHandler{
		public void HandleNode(ServerNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false); 

			UpdateValue();
		}

		public void HandleNode(TermbaseNode node)
		{
			// Any termbase qualifies, started or not, unlike in the start and stop conditions.
			AdministratorService.SetActionEnabled(GetType().ToString(), true); 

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
		}


		protected override bool GetValue()
		{
			return AdministratorService.GetActionEnabled(GetType().ToString()) && AdministratorService.Unlocked;
		}


		private void _AdministratorService_HandleTreeSelectedNode()
		{
			BaseNode Node = AdministratorService.TreeNode as BaseNode;

			// An empty or non-BaseNode selection disables the command directly.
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
