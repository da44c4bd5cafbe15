// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: TermbaseDefinition, the
// coclass interface of a termbase's definition.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface TermbaseDefinition : ITermbaseDefinition
    {
    }
}
