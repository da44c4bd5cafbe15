// Stand-in for the terminology engine's catalog interop (a native host that isn't here): MTCatalog, a termbase's
// catalog as a user sees it. As a COM coclass interface, "new MTCatalog()" makes an MTCatalogClass.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Catalog.Interop
{
    [ComImport]
    [Guid("8E2AC0F6-4F3B-4C0E-9E3C-5D2B7A41C901")]
    [CoClass(typeof(MTCatalogClass))]
    public interface MTCatalog
    {
        /// <summary>Connects the catalog to the termbase, through the connector it was opened with.</summary>
        void InitConnection(object Connector, string TermbaseName);

        ICatalogObjects GetFilters(int UserID);

        ICatalogObjects GetStyleSheets(int UserID);

        ICatalogObjects GetInputModels(int UserID);

        ICatalogObjects GetExportDefinitions(int UserID);

        ICatalogObjects GetImportDefinitions(int UserID);

        ICatalogAccess GetFullCatalog(int UserID);
    }
}
