// Stand-in for the term recognition engine's interop (a native host that isn't here): ITreMatch, the interface of a term
// found in a text (TreMatch is its class interface): the term, its entry, its score, the form it has in the text and
// where it occurs.
namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public interface ITreMatch
    {
        string Match { get; }

        int TermReference { get; }

        double MatchValue { get; }

        string LanguageIndex { get; }

        string Termbase { get; }

        string Form { get; }

        TrePositions TrePositions { get; }

        /// <summary>The number of the term's translations (target terms) that were found.</summary>
        int TargetCount();

        /// <summary>The translation with the given number (from 1).</summary>
        string TargetItem(int Index);
    }
}
