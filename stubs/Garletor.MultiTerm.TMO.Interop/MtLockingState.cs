// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MtLockingState, how an entry is locked; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum MtLockingState
    {
        mtLockingStateReadonlyLock,
        mtLockingStateReadonlyUnlock,
        mtUnlock = mtLockingStateReadonlyUnlock
    }
}
