// Stand-in for the term recognition engine's interop (a native host that isn't here): TrePosition, one occurrence of a
// match: its offset in the text and its length.
namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public interface TrePosition
    {
        int Offset { get; }

        int Length { get; }
    }
}
