// Stand-in for the term recognition engine's interop (a native host that isn't here): TrePositions, where a match
// occurs in the text, as TrePosition items, and how many.
using System.Collections;

namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public interface TrePositions : IEnumerable
    {
        int Count { get; }
    }
}
