/*
 * Enables the update command based on the selected tree node together with the catalog object
 * chosen in the service. Either a tree selection or a catalog object selection re-runs the check
 * by sending the selected node to the HandleNode overload for its type. Each overload stores a
 * flag in the service under this class's type name and calls UpdateValue. GetValue combines that
 * flag with the service's Unlocked state, and only the catalog node overload can store true.
 */
using System;
using System.Windows.Forms;

using Garletor.MultiTerm.Studio.Administrator;
using Garletor.MultiTerm.Studio.Administrator.Nodes;
using Garletor.MultiTerm.Studio.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Catalog.Interop;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// Enables update only on the layouts node when a catalog object is selected and it is not
	/// read only.
	/// </summary>
	internal class CanUpdateCondition : AdministratorCondition, INodeHandler 

	{
		public void HandleNode(ServerNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false); 

			UpdateValue();
		}

		public void HandleNode(TermbaseNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false); 

			UpdateValue();
		}

 		public void HandleNode(DefinitionNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), false); 

			UpdateValue();
		}


		public void HandleNode(CatalogNode node)
		{
            ICatalogObject CurrentCatalog = AdministratorService.CatalogObject;

            // All three parts must hold: the node's Type is Layout, a catalog object is selected,
            // and its Usability is not catUsabilityCounter. Example: a Layout node with no catalog
            // object selected gives false, and so does a Layout node whose object has Usability
            // catUsabilityCounter.
            bool Condition = node.Type == CatalogNode.tType.Layout && CurrentCatalog != null && (CurrentCatalog.Usability != CatalogUsabilityTypes.catUsabilityCounter);
            AdministratorService.SetActionEnabled(GetType().ToString(), Condition);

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
			// Listening to catalog object selection keeps the flag current when the selected
			// object changes while the same layout node stays selected.
			AdministratorService.CatalogObjectSelected += _AdministratorService_HandleTreeSelectedNode;

		}


		protected override bool GetValue()
		{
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
