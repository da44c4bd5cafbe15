// Stand-in for the terminology engine's catalog interop (a native host that isn't here): CatalogBaseDirectories, the
// folders of the catalog that objects are kept in by their owner: everyone's (public), a role's or a user's.
namespace Garletor.MultiTerm.Catalog.Interop
{
    public enum CatalogBaseDirectories
    {
        ecbdGlobalFolder = 0,
        ecbdRoleFolder = 1,
        ecbdUserFolder = 2
    }
}
