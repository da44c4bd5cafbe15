// Stand-in for the terminology engine object model (TMO) interop, a host that isn't here: MtSearchType, how a search
// orders its hits (alphabetically, by term id, by index) and how it matches terms (linguistic, exact, full).
namespace Garletor.MultiTerm.TMO.Interop
{
    public enum MtSearchType
    {
        mtSearchAlpha = 0,
        mtSearchTermId = 1,
        mtSearchIndex = 2,
        mtsLinguistic = 3,
        mtsExact = 4,
        mtsFull = 5
    }
}
