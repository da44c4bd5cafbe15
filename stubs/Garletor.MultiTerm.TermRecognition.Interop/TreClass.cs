// Stand-in for the term recognition engine's interop (a native host that isn't here): TreClass, the class that makes
// the engine. The engine is not installed here, so making one fails with "class not registered".
namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public class TreClass : Tre
    {
        public TreClass()
        {
            throw NotRegistered.Error("Tre");
        }

        public virtual TreSettings Settings => throw NotRegistered.Error("Tre");

        public virtual int Locale
        {
            get => throw NotRegistered.Error("Tre");
            set => throw NotRegistered.Error("Tre");
        }

        public virtual TreMatches FindTermsEx(string Text, TreMatches Candidates, bool AllowOverlappingTerms) => throw NotRegistered.Error("Tre");
    }
}
