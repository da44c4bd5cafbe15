// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IEntryIndexes, the indexes
// (languages) an entry has.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IEntryIndexes : System.Collections.IEnumerable
    {
        int Count { get; }
    }
}
