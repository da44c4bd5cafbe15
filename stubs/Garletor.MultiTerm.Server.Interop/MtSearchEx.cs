// Stand-in for the terminology engine's server interop (a native host that isn't here): MtSearchEx, the extended search object: searches that keep only entries with a target term;
// only the members its callers use. MtSearchExClass makes one.
namespace Garletor.MultiTerm.Server.Interop
{
    public interface MtSearchEx
    {
        string SearchExistTarget(string cookie, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out int searchSpace, out string lastTerm, out int lastConceptID);
        string SearchNextExistTarget(string cookie, string query, string startTerm, int startConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID);
        string SearchPreviousExistTarget(string cookie, string query, string startTerm, int startConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID);
    }
}
