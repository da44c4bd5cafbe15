// Stand-in for the terminology engine's catalog interop (a native host that isn't here): MTCatalogClass, the class that
// makes an MTCatalog. The engine is not installed here, so making one fails with "class not registered" (0x80040154),
// as on a machine without it.
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Catalog.Interop
{
    public class MTCatalogClass : MTCatalog
    {
        public MTCatalogClass()
        {
            throw NotRegistered();
        }

        private static COMException NotRegistered()
        {
            return new COMException("Retrieving the COM class factory for the terminology engine's catalog failed: class not registered.",
                unchecked((int)0x80040154));
        }

        public virtual void InitConnection(object Connector, string TermbaseName) => throw NotRegistered();

        public virtual ICatalogObjects GetFilters(int UserID) => throw NotRegistered();

        public virtual ICatalogObjects GetStyleSheets(int UserID) => throw NotRegistered();

        public virtual ICatalogObjects GetInputModels(int UserID) => throw NotRegistered();

        public virtual ICatalogObjects GetExportDefinitions(int UserID) => throw NotRegistered();

        public virtual ICatalogObjects GetImportDefinitions(int UserID) => throw NotRegistered();

        public virtual ICatalogAccess GetFullCatalog(int UserID) => throw NotRegistered();
    }
}
