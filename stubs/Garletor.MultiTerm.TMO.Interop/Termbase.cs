// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: Termbase, the coclass
// interface of an open termbase.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface Termbase : ITermbase
    {
    }
}
