// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IExportDefinition, an export definition of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IExportDefinition
    {
        string Name { get; }

        mtObjectUsability Usability { get; }

        /// <summary>The definition as XML.</summary>
        string Content { get; set; }

        /// <summary>Edits the definition in the engine's wizard.</summary>
        void StartWizard(object Owner, string SourceIndex, string TargetIndex);

        /// <summary>Saves the definition in the file.</summary>
        void Save(string FileName);

        void Delete();

        /// <summary>Runs the export, in its wizard or directly, between the given indexes.</summary>
        void ProcessExport(MtTaskType Value, string SourceIndex, string TargetIndex);
    }
}
