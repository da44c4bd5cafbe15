// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ImportDefinition, the coclass
// interface of a termbase's import definition.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ImportDefinition : IImportDefinition
    {
    }
}
