// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MtFieldType, the kind of
// value a descriptive field holds; only the values callers use.
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum MtFieldType
    {
        mtString = 0,
        mtMultiMediaFile = 7
    }
}
