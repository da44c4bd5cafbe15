// Stand-in for the terminology engine's server interop (a native host that isn't here): mtBrowseDirection, which way
// a browse goes from its starting term (the connector passes 1 for the terms before it and 2 for those after it).
namespace Garletor.MultiTerm.Server.Interop
{
    public enum mtBrowseDirection
    {
        mtBrowseFirst = 0,
        mtBrowsePrevious = 1,
        mtBrowseNext = 2
    }
}
