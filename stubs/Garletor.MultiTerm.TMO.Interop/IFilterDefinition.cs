// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IFilterDefinition, a filter of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IFilterDefinition
    {
        int ID { get; }

        string Name { get; }

        bool Active { get; set; }

        mtObjectUsability Usability { get; }
    }
}
