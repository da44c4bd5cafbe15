// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IIndexPermissions, the user's rights on one index; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IIndexPermissions
    {
        bool Read { get; }

        bool Write { get; }
    }
}
