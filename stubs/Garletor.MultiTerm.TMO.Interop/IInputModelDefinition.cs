// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IInputModelDefinition, an input model of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IInputModelDefinition
    {
        string Name { get; }

        mtObjectUsability Usability { get; }
    }
}
