using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// Termbases are created on a server signed in to; catalog objects, roles and users are added from their lists.
	/// </summary>
	internal class CanAddCreateCondition : NodeSelectionCondition
	{
		protected override bool Applies(BaseNode node)
		{
			return (node is ServerNode server && server.IsConnected()) || node is CatalogNode || node is RoleObjectsNode || node is UserObjectsNode;
		}
	}
}
