// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IImportDefinition, an import definition of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IImportDefinition
    {
        string Name { get; }

        mtObjectUsability Usability { get; }
    }
}
