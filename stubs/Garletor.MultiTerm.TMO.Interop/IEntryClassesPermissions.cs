// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IEntryClassesPermissions, the user's rights by entry class; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IEntryClassesPermissions : System.Collections.IEnumerable
    {
        int Count { get; }

        IEntryClassPermissions this[object Index] { get; }
    }
}
