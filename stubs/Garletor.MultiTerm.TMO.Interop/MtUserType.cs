// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MtUserType, the access a
// repository gave the user who connected.
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum MtUserType
    {
        mtNotAuthorized = 0,
        mtUser = 1,
        mtSuper = 2,

        // The same value under the name callers use.
        mtUSAdmin = mtSuper
    }
}
