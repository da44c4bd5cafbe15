// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: IFilterDefinition, a filter of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IFilterDefinition
    {
        int ID { get; }

        string Name { get; }

        bool Active { get; set; }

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
    }
}
