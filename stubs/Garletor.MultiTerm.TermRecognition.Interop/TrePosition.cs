// Stand-in for the term recognition engine's interop (a native host that isn't here): TrePosition, the class interface
// of one occurrence of a match; its members are ITrePosition's.
namespace Garletor.MultiTerm.TermRecognition.Interop
{
    public interface TrePosition : ITrePosition
    {
    }
}
