// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MtIndexGuessing, whether a
// search keeps to the indexes it was given or guesses them over all indexes.
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum MtIndexGuessing
    {
        mtGuessOff = 0,
        mtGuessOverall = 1
    }
}
