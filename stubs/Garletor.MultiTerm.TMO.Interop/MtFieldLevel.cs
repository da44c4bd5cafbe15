// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MtFieldLevel, the level of
// an entry a descriptive field belongs to, from the entry down to its terms.
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum MtFieldLevel
    {
        mtEntryLevel = 0,
        mtIndexLevel = 1,
        mtTermLevel = 2
    }
}
