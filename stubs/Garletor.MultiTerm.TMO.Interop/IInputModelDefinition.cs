// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IInputModelDefinition, an input model of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IInputModelDefinition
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

        /// <summary>An entry (XML) with every field of the input model and no values.</summary>
        string GetDummyEntry();

        /// <summary>The schema of entries made with the input model.</summary>
        string _GetSchema();
    }
}
