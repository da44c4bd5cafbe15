// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IEntry, an entry of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IEntry
    {
        int ID { get; }

        IEntryContent Content { get; }

        void LockEntry(MtLockingState State);
    }
}
