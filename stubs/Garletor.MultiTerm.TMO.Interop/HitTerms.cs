// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: HitTerms, the coclass
// interface of a search's hit terms.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface HitTerms : IHitTerms
    {
    }
}
