// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ImportDefinitions, a termbase's import definitions; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ImportDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        IImportDefinition this[object Index] { get; }
    }
}
