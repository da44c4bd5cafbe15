// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: EntryClassPermissions, the
// coclass interface of the user's rights on one entry class, with the class's id.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface EntryClassPermissions : IEntryClassPermissions
    {
        /// <summary>The entry class's id in the termbase.</summary>
        int _id { get; }
    }
}
