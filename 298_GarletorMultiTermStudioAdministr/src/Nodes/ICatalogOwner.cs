
namespace Garletor.MultiTerm.Studio.Administrator.Nodes
{
	using MultiTerm = Garletor.MultiTerm.Catalog.Interop;

	/// <summary>
	/// A node that owns catalog objects: where they are kept, the kind of owner, the owning role, and its layouts,
	/// filters, input models, import and export definitions.
	/// </summary>
	public interface ICatalogOwner
	{
		MultiTerm.CatalogBaseDirectories XmlPath { get; }

		MultiTerm.EnumOwnerType OwnerType { get; }

		long RoleId { get; }

		MultiTerm.ICatalogObjects GetLayouts();

		MultiTerm.ICatalogObjects GetFilters();

		MultiTerm.ICatalogObjects GetInputModels();

		MultiTerm.ICatalogObjects GetImportDefinitions();

		MultiTerm.ICatalogObjects GetExportDefinitions();
	}
}
