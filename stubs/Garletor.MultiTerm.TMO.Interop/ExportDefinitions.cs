// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ExportDefinitions, a termbase's export definitions; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ExportDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        IExportDefinition this[object Index] { get; }
    }
}
