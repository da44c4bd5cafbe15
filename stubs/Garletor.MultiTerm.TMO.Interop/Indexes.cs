// Stand-in for the terminology engine object model (TMO) interop: Indexes, the indexes collection as its coclass names it.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface Indexes : IIndexes
    {
    }
}
