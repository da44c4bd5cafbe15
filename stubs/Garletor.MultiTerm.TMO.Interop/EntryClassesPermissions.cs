// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: EntryClassesPermissions,
// the coclass interface of the user's rights by entry class.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface EntryClassesPermissions : IEntryClassesPermissions
    {
    }
}
