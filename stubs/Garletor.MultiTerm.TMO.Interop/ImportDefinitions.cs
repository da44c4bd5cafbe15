// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ImportDefinitions, a termbase's import definitions; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ImportDefinitions : IImportDefinitions
    {
    }

    /// <summary>The interface the coclass ImportDefinitions stands for.</summary>
    public interface IImportDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        ImportDefinition this[object Index] { get; }

        /// <summary>Adds a import definition by the given name and description from the file.</summary>
        ImportDefinition Add(string Name, string Description, string FileName);

        /// <summary>Creates a import definition in the engine's wizard; null when the user cancels.</summary>
        ImportDefinition StartWizard(string SourceIndex, string TargetIndex);

        /// <summary>Whether the import definition in the file can be used by this termbase; tooNew tells whether it was made by a
        /// newer engine.</summary>
        mtObjectUsability CheckObjectUsabilityEx(string FileName, out bool tooNew);

        /// <summary>Reads the import definitions again from the termbase.</summary>
        void Refresh();
    }
}
