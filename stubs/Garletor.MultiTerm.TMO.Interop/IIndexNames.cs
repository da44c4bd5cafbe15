// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IIndexNames, the names of indexes a right covers; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IIndexNames : System.Collections.IEnumerable
    {
        int Count { get; }

        bool Contains(string IndexName);
    }
}
