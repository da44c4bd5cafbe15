// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: DescriptiveFields, the
// fields the termbase definition declares at one level (the entry, an index or its terms).
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface DescriptiveFields : System.Collections.IEnumerable
    {
        int Count { get; }
    }
}
