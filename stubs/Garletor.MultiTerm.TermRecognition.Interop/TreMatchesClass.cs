// Stand-in for the term recognition engine's interop (a native host that isn't here): TreMatchesClass, the class that
// makes a match list. The engine is not installed here, so making one fails with "class not registered".
using System.Collections;

namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public class TreMatchesClass : TreMatches
    {
        public TreMatchesClass()
        {
            throw NotRegistered.Error("TreMatches");
        }

        public virtual TreMatch Add(short SortKey, int TermReference, object Data, string Text, string Termbase, string LanguageIndex, string Term, ref object MatchStrings)
            => throw NotRegistered.Error("TreMatches");

        public virtual IEnumerator GetEnumerator() => throw NotRegistered.Error("TreMatches");
    }
}
