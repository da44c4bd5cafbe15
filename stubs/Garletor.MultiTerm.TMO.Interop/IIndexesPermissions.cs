// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IIndexesPermissions, the user's rights by index; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IIndexesPermissions
    {
        IIndexNames ReadIndexes { get; }

        IIndexNames WriteIndexes { get; }

        IIndexPermissions this[object Index] { get; }
    }
}
