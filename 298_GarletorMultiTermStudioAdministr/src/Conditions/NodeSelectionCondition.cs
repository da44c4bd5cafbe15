using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// A condition that follows the administrator's selection: whenever the tree node, the termbase, the catalog
	/// object, role or user chosen in it changes, the selected node is asked whether the action applies, and the
	/// action is enabled when it does and the view is unlocked.
	/// </summary>
	internal abstract class NodeSelectionCondition : AdministratorCondition, INodeHandler
	{
		/// <summary>Whether the action applies to the selected node.</summary>
		protected abstract bool Applies(BaseNode node);

		public void HandleNode(ServerNode node) { Update(node); }

		public void HandleNode(TermbaseNode node) { Update(node); }

		public void HandleNode(DefinitionNode node) { Update(node); }

		public void HandleNode(CatalogNode node) { Update(node); }

		public void HandleNode(PublicObjectsNode node) { Update(node); }

		public void HandleNode(RoleObjectsNode node) { Update(node); }

		public void HandleNode(RoleNode node) { Update(node); }

		public void HandleNode(UserObjectsNode node) { Update(node); }

		public void HandleNode(UserNode node) { Update(node); }

		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged();
			AdministratorService.TreeNodeSelected += Selected;
			AdministratorService.CatalogObjectSelected += Selected;
			AdministratorService.RoleNodeSelected += Selected;
			AdministratorService.UserNodeSelected += Selected;
			AdministratorService.ObjectChanged += Selected;
		}

		protected override bool GetValue()
		{
			return AdministratorService.GetActionEnabled(GetType().ToString()) && AdministratorService.Unlocked;
		}

		private void Update(BaseNode node)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), node != null && Applies(node));
			UpdateValue();
		}

		private void Selected()
		{
			if (AdministratorService.TreeNode is BaseNode node)
			{
				node.NotifyHandler(this);
			}
			else
			{
				Update(null);
			}
		}
	}
}
