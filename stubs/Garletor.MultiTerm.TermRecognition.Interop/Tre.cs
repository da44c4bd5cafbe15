// Stand-in for the term recognition engine's interop (a native host that isn't here): Tre, the engine that finds which
// of a list of candidate terms occur in a text, and how well, by its settings and the text's language (an LCID).
namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public interface Tre
    {
        TreSettings Settings { get; }

        int Locale { get; set; }

        TreMatches FindTermsEx(string Text, TreMatches Candidates, bool AllowOverlappingTerms);
    }
}
