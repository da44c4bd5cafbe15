namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	/// <summary>
	/// Receives a node of the administrator tree by its own type: a node's NotifyHandler calls the overload for its
	/// type, so actions and conditions act on each kind of node without casting.
	/// </summary>
	public interface INodeHandler
	{
		void HandleNode(ServerNode node);

		void HandleNode(TermbaseNode node);

		void HandleNode(DefinitionNode node);

		void HandleNode(CatalogNode node);

		void HandleNode(PublicObjectsNode node);

		void HandleNode(RoleObjectsNode node);

		void HandleNode(RoleNode node);

		void HandleNode(UserObjectsNode node);

		void HandleNode(UserNode node);
	}
}
