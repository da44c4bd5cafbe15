// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IEntry, an entry of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IEntry
    {
        int ID { get; }

        IEntryContent Content { get; }

        void LockEntry(MtLockingState State);

        /// <summary>The termbase the entry belongs to.</summary>
        ITermbase Termbase { get; }

        /// <summary>The user who holds the entry's edit lock; empty when it is not locked.</summary>
        string LockedBy { get; }

        /// <summary>When the entry's edit lock was taken.</summary>
        System.DateTime LockedDate { get; }

        /// <summary>The term of the entry shown first.</summary>
        string _FirstDisplayedTerm { get; set; }

        /// <summary>The entry as an HTML page by the layout, for the source and target indexes (target empty: the
        /// source only), with the given term highlighted.</summary>
        string ApplyLayout(string SourceIndex, string TargetIndex, string HighlightTerm, LayoutDefinition Layout);

        void Delete();
    }
}
