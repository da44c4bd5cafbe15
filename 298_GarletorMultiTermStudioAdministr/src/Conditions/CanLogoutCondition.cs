using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// Enables the logout action only for a server node that is signed in; every other node type, and no selection, disables it.
	/// </summary>
	internal class CanLogoutCondition : AdministratorCondition, INodeHandler
	{
		public void HandleNode(ServerNode node)
		{
			SetEnabled(node.IsConnected());
		}

		public void HandleNode(TermbaseNode node)
		{
			SetEnabled(false);
		}

		public void HandleNode(DefinitionNode node)
		{
			SetEnabled(false);
		}

		public void HandleNode(CatalogNode node)
		{
			SetEnabled(false);
		}

		public void HandleNode(PublicObjectsNode node)
		{
			SetEnabled(false);
		}

		public void HandleNode(RoleObjectsNode node)
		{
			SetEnabled(false);
		}

		public void HandleNode(RoleNode node)
		{
			SetEnabled(false);
		}

		public void HandleNode(UserObjectsNode node)
		{
			SetEnabled(false);
		}

		public void HandleNode(UserNode node)
		{
			SetEnabled(false);
		}

		protected override void OnServiceContextChanged()
		{
			base.OnServiceContextChanged();

			// Signing in or out elsewhere changes the node without a new selection, so object changes re-evaluate too.
			AdministratorService.TreeNodeSelected += HandleTreeSelectedNode;
			AdministratorService.ObjectChanged += HandleTreeSelectedNode;
		}

		protected override bool GetValue()
		{
			return AdministratorService.GetActionEnabled(GetType().ToString()) && AdministratorService.Unlocked;
		}

		private void SetEnabled(bool enabled)
		{
			AdministratorService.SetActionEnabled(GetType().ToString(), enabled);
			UpdateValue();
		}

		private void HandleTreeSelectedNode()
		{
			if (AdministratorService.TreeNode is BaseNode node)
				node.NotifyHandler(this);
			else
				SetEnabled(false);
		}
	}
}
