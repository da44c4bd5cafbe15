// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ILayoutDefinition, a layout of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ILayoutDefinition
    {
        int ID { get; }

        string Name { get; }

        mtObjectUsability Usability { get; }

        void Save(string FileName);
    }
}
