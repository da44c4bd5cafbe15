// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: InputModelDefinitions, a termbase's input models; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface InputModelDefinitions : IInputModelDefinitions
    {
    }

    /// <summary>The interface the coclass InputModelDefinitions stands for.</summary>
    public interface IInputModelDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        InputModelDefinition this[object Index] { get; }

        /// <summary>Adds a input model by the given name and description from the file.</summary>
        InputModelDefinition Add(string Name, string Description, string FileName);

        /// <summary>Creates a input model in the engine's wizard; null when the user cancels.</summary>
        InputModelDefinition StartWizard();

        /// <summary>Whether the input model in the file can be used by this termbase; tooNew tells whether it was made by a
        /// newer engine.</summary>
        mtObjectUsability CheckObjectUsabilityEx(string FileName, out bool tooNew);

        /// <summary>Reads the input models again from the termbase.</summary>
        void Refresh();
    }
}
