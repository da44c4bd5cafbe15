using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// The termbase definition, a role or a user can be edited, and from a list the catalog object, role or user
	/// chosen in it.
	/// </summary>
	internal class CanEditCondition : NodeSelectionCondition
	{
		protected override bool Applies(BaseNode node)
		{
			switch (node)
			{
				case DefinitionNode _:
				case RoleNode _:
				case UserNode _:
					return true;
				case CatalogNode _:
					return AdministratorService.CatalogObject != null;
				case RoleObjectsNode _:
					return AdministratorService.RoleNode is RoleNode;
				case UserObjectsNode _:
					return AdministratorService.UserNode is UserNode;
				default:
					return false;
			}
		}
	}
}
