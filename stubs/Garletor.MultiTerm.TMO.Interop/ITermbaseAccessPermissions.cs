// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ITermbaseAccessPermissions,
// the access permissions of an open termbase as its own interface (the object a termbase's AccessPermissions gives).
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ITermbaseAccessPermissions : IAccessPermissions
    {
    }
}
