// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IEntryContent, an entry's content; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IEntryContent
    {
        string Content { get; set; }

        string EntryClass { get; }

        /// <summary>The entry's indexes (its languages).</summary>
        IEntryIndexes EntryIndexes { get; }

        /// <summary>Whether the content is read again from the termbase whenever it is read.</summary>
        bool AutoRefresh { get; set; }

        /// <summary>Reads the content again from the termbase.</summary>
        void Refresh();
    }
}
