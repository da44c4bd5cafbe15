// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: LayoutDefinitions, a termbase's layouts; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface LayoutDefinitions : ILayoutDefinitions
    {
    }

    /// <summary>The interface the coclass LayoutDefinitions stands for.</summary>
    public interface ILayoutDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        LayoutDefinition this[object Index] { get; }

        /// <summary>Adds a layout by the given name and description from the file.</summary>
        LayoutDefinition Add(string Name, string Description, string FileName);

        /// <summary>Creates a layout in the engine's wizard; null when the user cancels.</summary>
        LayoutDefinition StartWizard();

        /// <summary>Whether the layout in the file can be used by this termbase; tooNew tells whether it was made by a
        /// newer engine.</summary>
        mtObjectUsability CheckObjectUsabilityEx(string FileName, out bool tooNew);

        /// <summary>Reads the layouts again from the termbase.</summary>
        void Refresh();
    }
}
