// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IExportDefinition, an export definition of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IExportDefinition
    {
        string Name { get; }

        mtObjectUsability Usability { get; }
    }
}
