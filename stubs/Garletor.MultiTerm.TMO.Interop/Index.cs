// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: Index, the coclass interface
// of a termbase's index.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface Index : IIndex
    {
    }
}
