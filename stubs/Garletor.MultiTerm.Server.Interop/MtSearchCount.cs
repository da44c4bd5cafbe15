// Stand-in for the terminology engine's server interop (a native host that isn't here): MtSearchCount, the counting search object: searches for online callers, which also report the search space;
// only the members its callers use. MtSearchCountClass makes one.
namespace Garletor.MultiTerm.Server.Interop
{
    public interface MtSearchCount
    {
        string Search(string cookie, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out int searchSpace, out string lastTerm, out int lastConceptID);
        string SearchExistTarget(string cookie, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out int searchSpace, out string lastTerm, out int lastConceptID);
    }
}
