// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IEntryIndex, one index
// (language) of an entry.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IEntryIndex
    {
        string IndexName { get; }
    }
}
