// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: mtObjectUsability, whether a definition can be used; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum mtObjectUsability
    {
        msUsable,
        mtUsable = msUsable
    }
}
