// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MtSearchDirection, which
// way a search pages; its callers name the forward direction both ways.
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum MtSearchDirection
    {
        mtSearchForwards = 0,
        mtSearchBackwards = 1,
        mtsdForward = mtSearchForwards
    }
}
