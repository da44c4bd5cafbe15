// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: LayoutDefinitions, a termbase's layouts; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface LayoutDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        LayoutDefinition this[object Index] { get; }

        LayoutDefinition Add(string Name, string Description, string FileName);
    }
}
