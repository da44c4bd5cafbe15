// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IImportDefinition, an import definition of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IImportDefinition
    {
        string Name { get; }

        mtObjectUsability Usability { get; }

        /// <summary>The definition as XML.</summary>
        string Content { get; set; }

        /// <summary>Edits the definition in the engine's wizard.</summary>
        void StartWizard();

        /// <summary>Edits the definition in the engine's wizard over the given owner window (null: the engine's own).</summary>
        void StartWizard(object Owner);

        /// <summary>Saves the definition in the file.</summary>
        void Save(string FileName);

        void Delete();

        /// <summary>Runs the import, in its wizard or directly, between the given indexes.</summary>
        void ProcessImport(MtTaskType Value, string SourceIndex, string TargetIndex);
    }
}
