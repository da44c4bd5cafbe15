// Stand-in for the term recognition engine's interop (a native host that isn't here): TreMatches, a list of candidate
// or recognised terms. Add takes a candidate's sort key, entry, text, termbase, index and term, and hands back the
// match it made.
using System.Collections;

namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public interface TreMatches : IEnumerable
    {
        TreMatch Add(short SortKey, int TermReference, object Data, string Text, string Termbase, string LanguageIndex, string Term, ref object MatchStrings);
    }
}
