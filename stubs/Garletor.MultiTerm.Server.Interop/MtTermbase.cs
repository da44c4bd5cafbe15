// Stand-in for the terminology engine's server interop (a native host that isn't here): MtTermbase, the termbase object: one connected termbase's definition, entries, locks, searches and browsing;
// only the members its callers use. MtTermbaseClass makes one.
using System;

namespace Garletor.MultiTerm.Server.Interop
{
    public interface MtTermbase
    {
        string Name(string cookie);
        string InnerSchema(string cookie);
        string Definition(string cookie);
        string Statistics(string cookie);
        bool Security(string cookie);
        void UpdateDefinition(string cookie, string newDefinition);
        void Reorganize(string cookie);
        void ReorganizeEx(string cookie, bool fullReorg, bool fromImport);
        void SetExclusiveAccess(string cookie);
        string GetConcept(string cookie, int conceptID, int userID, bool fromExport, bool fromOnline);
        string GetConceptFullForm(string cookie, int conceptID, int userID, bool fromExport, bool fromOnline, int activeCatalogueObjectId, bool fullForm);
        void UpdateContentWithoutCacheUpdate(string cookie, string newContent, int conceptID);
        int AddConcept(string cookie, string concept, bool fromImport);
        int AddBLOB(string cookie, int conceptID, string tag, string blob);
        void GetBLOB(string cookie, int blobID, out string tag, out string blob);
        void UpdateConcept(string cookie, int conceptID, string concept, string conceptCookie);
        void DeleteConcept(string cookie, int conceptID);
        string LockConcept(string cookie, int conceptID, bool steal);
        void UnlockConcept(string cookie, int conceptID, string conceptCookie);
        string GetLockInfo(string cookie, int conceptID);
        string Search(string cookie, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out int searchSpace, out string lastTerm, out int lastConceptID);
        string SearchNext(string cookie, string query, string startTerm, int startConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID);
        string SearchPrevious(string cookie, string query, string startTerm, int startConceptID, string index, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, out string lastTerm, out int lastConceptID);
        string Browse(string cookie, string index, string startTerm, int entryID, mtBrowseDirection direction, int maxHits);
        string BrowseEx(string cookie, string index, string startTerm, int entryID, mtBrowseDirection direction, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter);
        string BrowseNext(string cookie, string term, string index, out string nextTerm);
        string BrowsePrevious(string cookie, string term, string index, out string prevTerm);
        string BrowseUnique(string cookie, string index, string startTerm, int maxHits);
        string ConceptBrowse(string cookie, string index, int conceptID, mtBrowseDirection direction, int hits);
        string ContextBrowse(string cookie, object hits, int conceptID);
        string GetConceptIDs(string cookie, int startingID, int count, out int idCount);
        bool GetCatalog(string cookie);
        void LanguagesRead(string cookie, out string languagesRead);
        void LanguagesWrite(string cookie, out string languagesWrite);
        void LanguagesRemove(string cookie, out string languagesRemove);
        bool IsConceptPresent(string cookie, int conceptID);
        void SetPublished(string cookie, bool published);
        string GetHomonyms(string cookie, string index, string source, string target);
        string GetInconsistentHomonyms(string cookie, string index, string source, string target);
        bool ConceptMatchesFilter(string cookie, int conceptID, int filterId, string source, string target);
        bool ConceptFilterMatch(string cookie, string concept, int filterId, string source, string target);
        string GetLanguages(string cookie);
        int IncompleteEntry(string cookie, string concept, bool import);
        string ValidationSearch(string cookie, string option, int maxHits);
        string GetCrossLinkedConcept(string cookie, object index, string term, int currentConceptID);
        void ActivateFilter(string cookie, int filterId);
        void DeactivateFilter(string cookie, int filterId);
        string GetActiveFilter(string cookie, out int filterId);
        int GetEntryCount(string cookie);
        int GetConceptRead(string cookie);
        int GetConceptWrite(string cookie);
        string GetEntryClassesUnknown(string cookie);
        string FindTerms(string cookie, string index, string sentence, int maxHits);
        bool ExistNonSystemObjects(string cookie);
        bool IsConceptComplete(string cookie, int conceptID);
        string GetConceptLocks(string cookie);
        void BreakLock(string cookie, int conceptID);
        void ChangeNameAndDefinition(string cookie, string name, string description);
        string GetTermbaseEntryClasses(string cookie);
        void ChangeEntryClasses(string cookie, string entryClassesXML);
        string GetDefaultEntryClass(string cookie, out int entryClassID);
        void GetNextConceptID(string cookie, out int conceptID);
        void DeleteMultimedia(string cookie, int conceptID);
        string ApplyWriteSecurity(string cookie, string concept);
        int GetTermCount(string cookie, string index);
        string GetTermbaseFullPath(string cookie);
        bool IsReadOnly(string cookie);
        int GetChangeDate(string cookie);
        void GetCanImportExport(string cookie, out bool canImport, out bool canExport);
        void GetMustUseInputModel(string cookie, out bool mustUseInputModel);
        string GetSearchStatistics(string cookie);
        void ResetSearchStatistics(string cookie, DateTime removeBefore);
        int GetExpiryDate(string cookie);
        void ResetConnectionMode(string cookie);
        void ExtractTermbaseToFile(string cookie, string filePath, string machineName);
    }
}
