// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: ILayoutDefinition, a layout of a termbase; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ILayoutDefinition
    {
        int ID { get; }

        string Name { get; }

        mtObjectUsability Usability { get; }

        /// <summary>The definition as XML.</summary>
        string Content { get; set; }

        /// <summary>Above the user's own: the system's default layout.</summary>
        bool IsSytemObject { get; }

        /// <summary>Edits the definition in the engine's wizard.</summary>
        void StartWizard();

        /// <summary>Edits the definition in the engine's wizard over the given owner window (null: the engine's own).</summary>
        void StartWizard(object Owner);

        /// <summary>Replaces the definition with the XML (null: the engine's own default).</summary>
        void Update(string Xml);

        void Delete();

        void Save(string FileName);
    }
}
