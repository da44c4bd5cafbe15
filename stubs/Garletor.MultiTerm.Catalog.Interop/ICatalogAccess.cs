// Stand-in for the terminology engine's catalog interop (a native host that isn't here): ICatalogAccess, a user's
// view of the whole catalog; only the members its callers use.
namespace Garletor.MultiTerm.Catalog.Interop
{
    public interface ICatalogAccess
    {
        /// <summary>The names of every object of the catalog the user sees.</summary>
        void GetAllObjectNames(out object[] names);

        /// <summary>Every layout (style sheet) of the catalog.</summary>
        ICatalogObjects GetAllStyleSheets();
    }
}
