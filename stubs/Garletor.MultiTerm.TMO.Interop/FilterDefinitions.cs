// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: FilterDefinitions, a termbase's filters; only the members
// that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface FilterDefinitions : IFilterDefinitions
    {
    }

    /// <summary>The interface the coclass FilterDefinitions stands for.</summary>
    public interface IFilterDefinitions : System.Collections.IEnumerable
    {
        int Count { get; }

        FilterDefinition this[object Index] { get; }

        /// <summary>Adds a filter by the given name and description from the file.</summary>
        FilterDefinition Add(string Name, string Description, string FileName);

        /// <summary>Creates a filter in the engine's wizard; null when the user cancels.</summary>
        FilterDefinition StartWizard();

        /// <summary>Whether the filter in the file can be used by this termbase; tooNew tells whether it was made by a
        /// newer engine.</summary>
        mtObjectUsability CheckObjectUsabilityEx(string FileName, out bool tooNew);

        /// <summary>Reads the filters again from the termbase.</summary>
        void Refresh();
    }
}
