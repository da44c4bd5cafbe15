// Stand-in for the terminology engine's server interop (a native host that isn't here): MtSearchCountClass, the class that makes
// a MtSearchCount. The engine is not installed here, so making one fails with "class not registered".
namespace Garletor.MultiTerm.Server.Interop
{
    public class MtSearchCountClass : MtSearchCount
    {
        public MtSearchCountClass()
        {
            throw NotRegistered.Error("MtSearchCount");
        }

        public virtual string Search(string cookie, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out int searchSpace, out string lastTerm, out int lastConceptID) => throw NotRegistered.Error("MtSearchCount");

        public virtual string SearchExistTarget(string cookie, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out int searchSpace, out string lastTerm, out int lastConceptID) => throw NotRegistered.Error("MtSearchCount");
    }
}
