// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: LayoutDefinition, a layout as its collection hands it out; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface LayoutDefinition : ILayoutDefinition
    {

    }
}
