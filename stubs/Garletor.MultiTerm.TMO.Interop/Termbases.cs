// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: Termbases, a repository's
// open termbases, by position or path; only the members that callers use.
using System.Collections;

namespace Garletor.MultiTerm.TMO.Interop
{
    public interface Termbases : IEnumerable
    {
        Termbase this[object Index] { get; }

        int Count { get; }

        /// <summary>Opens an existing termbase (a file, or a termbase on a server) in the repository.</summary>
        void Add(string Path, string Name, string Description);

        /// <summary>Creates a termbase file at the path (from a definition, a name and a description) and opens it.</summary>
        Termbase New(string Definition, string Name, string Description, string Path);
    }
}
