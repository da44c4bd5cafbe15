using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// An import or export definition chosen in its catalog list is run.
	/// </summary>
	internal class CanProcessCondition : NodeSelectionCondition
	{
		protected override bool Applies(BaseNode node)
		{
			return node is CatalogNode catalog && AdministratorService.CatalogObject != null
				&& (catalog.Type == CatalogNode.tType.Import || catalog.Type == CatalogNode.tType.Export);
		}
	}
}
