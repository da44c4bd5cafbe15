using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Catalogue.ObjectTypes
{
	/// <summary>
	/// Factory for catalogue objects
	/// </summary>
	internal class CatalogueObjectFactory
	{
		/// <summary>Gets the catalogue object for the type passed.</summary>
		/// <param name="type">The type to return the object for.</param>
		/// <returns>Appropriate catalogue object for the type.</returns>
		public static ICatalogueObject FromId(tCatalogueObjectType type)
		{
			// Types not listed here give null, so callers must check the result.
			ICatalogueObject obj = null;

			switch (type)
			{
				case tCatalogueObjectType.TERMBASE:
					obj = new TermbaseCatalogueObject();
					break;
				case tCatalogueObjectType.DEFINITIONS:
					obj = new TermbaseDefinitionCatalogueObject();
					break;
				case tCatalogueObjectType.LAYOUTS:
					obj = new LayoutCatalogueObject();
					break;
				case tCatalogueObjectType.INPUTMODELS:
					obj = new InputModelCatalogueObject();
					break;
				case tCatalogueObjectType.FILTERS:
					obj = new FilterCatalogueObject();
					break;
				case tCatalogueObjectType.EXPORTS:
					obj = new ExportCatalogueObject();
					break;
				case tCatalogueObjectType.IMPORTS:
					obj = new ImportCatalogueObject();
					break;
			}

			return obj;
		}
	}
}
