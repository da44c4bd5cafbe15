// Stand-in for the terminology engine's COM interop interface ITermbaseDefinition; only the members that callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface ITermbaseDefinition
    {
        /// <summary>The language indexes of the termbase.</summary>
        Indexes Indexes { get; }

        /// <summary>The entry-level fields of the definition.</summary>
        DescriptiveFields Fields { get; }

        /// <summary>The definition as XML (an Output/Object document with its languages and fields).</summary>
        string _Definition { get; }

        /// <summary>The schema of the termbase's entries.</summary>
        string _Schema { get; }

        /// <summary>Edits the definition in the engine's wizard.</summary>
        void StartWizard();

        /// <summary>Saves the definition to the file (an .xdt document).</summary>
        void Save(string FileName);
    }
}
