// Stand-in for the terminology engine's COM interop interface IIndexes (a termbase's language indexes); only the
// members that callers read.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IIndexes : System.Collections.IEnumerable
    {
        /// <summary>The index at the given position (0-based) or with the given name.</summary>
        IIndex this[object Index] { get; }

        int Count { get; }
    }
}
