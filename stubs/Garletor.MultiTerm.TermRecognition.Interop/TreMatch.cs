// Stand-in for the term recognition engine's interop (a native host that isn't here): TreMatch, the class interface of a
// term found in a text; its members are ITreMatch's.
namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public interface TreMatch : ITreMatch
    {
    }
}
