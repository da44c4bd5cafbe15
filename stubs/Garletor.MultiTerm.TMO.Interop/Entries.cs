// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: Entries, the entries of an
// open termbase; only the members that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface Entries
    {
        int Count { get; }

        /// <summary>The entry with the given number.</summary>
        IEntry Item(object Index);

        /// <summary>A new entry with the given content (entry XML).</summary>
        IEntry Add(string Content);

        /// <summary>A new entry with the given content (entry XML), checked against the termbase's definition when
        /// asked to.</summary>
        IEntry New(string Content, bool Validate);
    }
}
