// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: FilterDefinitions, a termbase's filters; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface FilterDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        IFilterDefinition this[object Index] { get; }
    }
}
