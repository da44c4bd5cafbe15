// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: InputModelDefinitions, a termbase's input models; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface InputModelDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        IInputModelDefinition this[object Index] { get; }
    }
}
