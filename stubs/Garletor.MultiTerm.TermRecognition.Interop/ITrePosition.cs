// Stand-in for the term recognition engine's interop (a native host that isn't here): ITrePosition, the interface of
// one occurrence of a match (TrePosition is its class interface): its offset in the text and its length.
namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public interface ITrePosition
    {
        int Offset { get; }

        int Length { get; }
    }
}
