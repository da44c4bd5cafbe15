// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ExportDefinitions, a termbase's export definitions; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ExportDefinitions : IExportDefinitions
    {
    }

    /// <summary>The interface the coclass ExportDefinitions stands for.</summary>
    public interface IExportDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        ExportDefinition this[object Index] { get; }

        /// <summary>Adds a export definition by the given name and description from the file.</summary>
        ExportDefinition Add(string Name, string Description, string FileName);

        /// <summary>Creates a export definition in the engine's wizard; null when the user cancels.</summary>
        ExportDefinition StartWizardWithIndices(string SourceIndex, string TargetIndex);

        /// <summary>Whether the export definition in the file can be used by this termbase; tooNew tells whether it was made by a
        /// newer engine.</summary>
        mtObjectUsability CheckObjectUsabilityEx(string FileName, out bool tooNew);

        /// <summary>Reads the export definitions again from the termbase.</summary>
        void Refresh();
    }
}
