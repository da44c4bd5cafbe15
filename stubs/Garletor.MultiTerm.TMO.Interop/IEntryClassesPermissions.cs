// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IEntryClassesPermissions, the user's rights by entry class; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IEntryClassesPermissions : System.Collections.IEnumerable
    {
        int Count { get; }

        /// <summary>The entry classes as XML: an entryClass element with its name, read and write (1 or 0) for each.</summary>
        string XML { get; }

        IEntryClassPermissions this[object Index] { get; }
    }
}
