// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IIncompleteEntries, the
// numbers (as text) of the entries that lack a term in one of the termbase's indexes.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IIncompleteEntries : System.Collections.IEnumerable
    {
        int Count { get; }
    }
}
