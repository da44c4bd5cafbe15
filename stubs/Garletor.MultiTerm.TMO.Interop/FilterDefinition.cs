// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: FilterDefinition, the coclass
// interface of a termbase's filter definition.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface FilterDefinition : IFilterDefinition
    {
    }
}
