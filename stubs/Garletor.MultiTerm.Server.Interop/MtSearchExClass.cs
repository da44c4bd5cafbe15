// Stand-in for the terminology engine's server interop (a native host that isn't here): MtSearchExClass, the class that makes
// a MtSearchEx. The engine is not installed here, so making one fails with "class not registered".
namespace Garletor.MultiTerm.Server.Interop
{
    public class MtSearchExClass : MtSearchEx
    {
        public MtSearchExClass()
        {
            throw NotRegistered.Error("MtSearchEx");
        }

        public virtual string SearchExistTarget(string cookie, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out int searchSpace, out string lastTerm, out int lastConceptID) => throw NotRegistered.Error("MtSearchEx");

        public virtual string SearchNextExistTarget(string cookie, string query, string startTerm, int startConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID) => throw NotRegistered.Error("MtSearchEx");

        public virtual string SearchPreviousExistTarget(string cookie, string query, string startTerm, int startConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID) => throw NotRegistered.Error("MtSearchEx");
    }
}
