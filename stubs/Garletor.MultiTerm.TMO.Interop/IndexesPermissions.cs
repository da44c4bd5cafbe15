// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IndexesPermissions, the
// coclass interface of the user's rights by index, counted in the order of the definition's indexes.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IndexesPermissions : IIndexesPermissions
    {
        int Count { get; }
    }
}
