// Stand-in for the terminology engine's server interop (a native host that isn't here): MtTermbaseClass, the class that makes
// a MtTermbase. The engine is not installed here, so making one fails with "class not registered".
using System;

namespace Garletor.MultiTerm.Server.Interop
{
    public class MtTermbaseClass : MtTermbase
    {
        public MtTermbaseClass()
        {
            // Every construction throws, even on a machine where the engine is registered, whereas
            // a COM interop class there gets the termbase object from its class factory. A derived
            // class must run this constructor as well, so no MtTermbaseClass instance can exist.
            // None of the members below is reached, and none of the out parameters, such as the
            // search's searchSpace, lastTerm and lastConceptID or GetBLOB's tag and blob, is ever
            // given a value here.
            throw NotRegistered.Error("MtTermbase");
        }

        public virtual string Name(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual string InnerSchema(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual string Definition(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual string Statistics(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual bool Security(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void UpdateDefinition(string cookie, string newDefinition) => throw NotRegistered.Error("MtTermbase");

        public virtual void Reorganize(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void ReorganizeEx(string cookie, bool fullReorg, bool fromImport) => throw NotRegistered.Error("MtTermbase");

        public virtual void SetExclusiveAccess(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetConcept(string cookie, int conceptID, int userID, bool fromExport, bool fromOnline) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetConceptFullForm(string cookie, int conceptID, int userID, bool fromExport, bool fromOnline, int activeCatalogueObjectId, bool fullForm) => throw NotRegistered.Error("MtTermbase");

        public virtual void UpdateContentWithoutCacheUpdate(string cookie, string newContent, int conceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual int AddConcept(string cookie, string concept, bool fromImport) => throw NotRegistered.Error("MtTermbase");

        public virtual int AddBLOB(string cookie, int conceptID, string tag, string blob) => throw NotRegistered.Error("MtTermbase");

        public virtual void GetBLOB(string cookie, int blobID, out string tag, out string blob) => throw NotRegistered.Error("MtTermbase");

        public virtual void UpdateConcept(string cookie, int conceptID, string concept, string conceptCookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void DeleteConcept(string cookie, int conceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual string LockConcept(string cookie, int conceptID, bool steal) => throw NotRegistered.Error("MtTermbase");

        public virtual void UnlockConcept(string cookie, int conceptID, string conceptCookie) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetLockInfo(string cookie, int conceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual string Search(string cookie, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out int searchSpace, out string lastTerm, out int lastConceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual string SearchNext(string cookie, string query, string startTerm, int startConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual string SearchPrevious(string cookie, string query, string startTerm, int startConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual string Browse(string cookie, string index, string startTerm, int entryID, mtBrowseDirection direction, int maxHits) => throw NotRegistered.Error("MtTermbase");

        public virtual string BrowseEx(string cookie, string index, string startTerm, int entryID, mtBrowseDirection direction, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter) => throw NotRegistered.Error("MtTermbase");

        public virtual string BrowseNext(string cookie, string term, string index, out string nextTerm) => throw NotRegistered.Error("MtTermbase");

        public virtual string BrowsePrevious(string cookie, string term, string index, out string prevTerm) => throw NotRegistered.Error("MtTermbase");

        public virtual string BrowseUnique(string cookie, string index, string startTerm, int maxHits) => throw NotRegistered.Error("MtTermbase");

        public virtual string ConceptBrowse(string cookie, string index, int conceptID, mtBrowseDirection direction, int hits) => throw NotRegistered.Error("MtTermbase");

        public virtual string ContextBrowse(string cookie, object hits, int conceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetConceptIDs(string cookie, int startingID, int count, out int idCount) => throw NotRegistered.Error("MtTermbase");

        public virtual bool GetCatalog(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void LanguagesRead(string cookie, out string languagesRead) => throw NotRegistered.Error("MtTermbase");

        public virtual void LanguagesWrite(string cookie, out string languagesWrite) => throw NotRegistered.Error("MtTermbase");

        public virtual void LanguagesRemove(string cookie, out string languagesRemove) => throw NotRegistered.Error("MtTermbase");

        public virtual bool IsConceptPresent(string cookie, int conceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual void SetPublished(string cookie, bool published) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetHomonyms(string cookie, string index, string source, string target) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetInconsistentHomonyms(string cookie, string index, string source, string target) => throw NotRegistered.Error("MtTermbase");

        public virtual bool ConceptMatchesFilter(string cookie, int conceptID, int filterId, string source, string target) => throw NotRegistered.Error("MtTermbase");

        public virtual bool ConceptFilterMatch(string cookie, string concept, int filterId, string source, string target) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetLanguages(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual int IncompleteEntry(string cookie, string concept, bool import) => throw NotRegistered.Error("MtTermbase");

        public virtual string ValidationSearch(string cookie, string option, int maxHits) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetCrossLinkedConcept(string cookie, object index, string term, int currentConceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual void ActivateFilter(string cookie, int filterId) => throw NotRegistered.Error("MtTermbase");

        public virtual void DeactivateFilter(string cookie, int filterId) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetActiveFilter(string cookie, out int filterId) => throw NotRegistered.Error("MtTermbase");

        public virtual int GetEntryCount(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual int GetConceptRead(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual int GetConceptWrite(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetEntryClassesUnknown(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual string FindTerms(string cookie, string index, string sentence, int maxHits) => throw NotRegistered.Error("MtTermbase");

        public virtual bool ExistNonSystemObjects(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual bool IsConceptComplete(string cookie, int conceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetConceptLocks(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void BreakLock(string cookie, int conceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual void ChangeNameAndDefinition(string cookie, string name, string description) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetTermbaseEntryClasses(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void ChangeEntryClasses(string cookie, string entryClassesXML) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetDefaultEntryClass(string cookie, out int entryClassID) => throw NotRegistered.Error("MtTermbase");

        public virtual void GetNextConceptID(string cookie, out int conceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual void DeleteMultimedia(string cookie, int conceptID) => throw NotRegistered.Error("MtTermbase");

        public virtual string ApplyWriteSecurity(string cookie, string concept) => throw NotRegistered.Error("MtTermbase");

        public virtual int GetTermCount(string cookie, string index) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetTermbaseFullPath(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual bool IsReadOnly(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual int GetChangeDate(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void GetCanImportExport(string cookie, out bool canImport, out bool canExport) => throw NotRegistered.Error("MtTermbase");

        public virtual void GetMustUseInputModel(string cookie, out bool mustUseInputModel) => throw NotRegistered.Error("MtTermbase");

        public virtual string GetSearchStatistics(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void ResetSearchStatistics(string cookie, DateTime removeBefore) => throw NotRegistered.Error("MtTermbase");

        public virtual int GetExpiryDate(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void ResetConnectionMode(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void ExtractTermbaseToFile(string cookie, string filePath, string machineName) => throw NotRegistered.Error("MtTermbase");

        public virtual int GetBlobCount(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual int GetIndexEntryCount(string cookie, string index) => throw NotRegistered.Error("MtTermbase");

        public virtual int GetProperty(string cookie, int property) => throw NotRegistered.Error("MtTermbase");

        public virtual void SetProperty(string cookie, int property, int value) => throw NotRegistered.Error("MtTermbase");

        public virtual bool IsEncrypted(string cookie) => throw NotRegistered.Error("MtTermbase");

        public virtual void DeleteSessionLocks(string cookie, string sessionGuid) => throw NotRegistered.Error("MtTermbase");
    }
}
