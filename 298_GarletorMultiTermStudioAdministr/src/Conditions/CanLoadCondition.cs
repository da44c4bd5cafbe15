using Garletor.MultiTerm.Studio.Administrator.Nodes;

namespace Garletor.MultiTerm.Studio.Administrator.Conditions
{
	/// <summary>
	/// Catalog objects are loaded from files into a catalog list.
	/// </summary>
	internal class CanLoadCondition : NodeSelectionCondition
	{
		protected override bool Applies(BaseNode node)
		{
			return node is CatalogNode;
		}
	}
}
