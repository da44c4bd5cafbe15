// Stand-in for the terminology engine's COM interop interface ITermbaseInformation; only the members that callers
// read. The indexed property NumberOfEntriesInIndex appears to C# as its accessor method, as COM interop shows it.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ITermbaseInformation
    {
        /// <summary>The number of entries that have terms in the index of the given language.</summary>
        int get_NumberOfEntriesInIndex(string IndexName);

        string Description { get; }

        string Name { get; }

        /// <summary>The termbase file's path (empty for a server termbase).</summary>
        string Path { get; }

        /// <summary>The termbase's size as the engine shows it ("12.5 MB").</summary>
        string Size { get; }

        string CreationDate { get; }
    }
}
