// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ExportDefinition, the coclass
// interface of a termbase's export definition.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ExportDefinition : IExportDefinition
    {
    }
}
