// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: InputModelDefinition, the coclass
// interface of a termbase's input model definition.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface InputModelDefinition : IInputModelDefinition
    {
    }
}
