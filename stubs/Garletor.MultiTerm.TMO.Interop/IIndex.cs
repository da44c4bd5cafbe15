// Stand-in for the terminology engine's COM interop interface IIndex (one language index); only the members that
// callers read.
namespace Garletor.MultiTerm.TMO.Interop
{
    public interface IIndex
    {
        /// <summary>The index's language name, by which the engine counts its entries.</summary>
        string Language { get; }

        /// <summary>The index's locale, such as "en-US".</summary>
        string Locale { get; }

        /// <summary>The index's name as the termbase shows it.</summary>
        string Label { get; }

        /// <summary>True for an index that only takes target terms.</summary>
        bool TargetOnly { get; }

        /// <summary>The index-level fields of the definition.</summary>
        DescriptiveFields Fields { get; }

        /// <summary>The term-level fields of the index.</summary>
        DescriptiveFields TermFields { get; }
    }
}
