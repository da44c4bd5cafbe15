// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IEntryClassPermissions, the user's rights on one entry class; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IEntryClassPermissions
    {
        string Name { get; }

        bool Read { get; }

        bool Write { get; }
    }
}
