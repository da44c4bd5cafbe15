/*
 * Wraps termbase operations on a remote connection. Almost every public method turns a physical
 * database name into a termbase cookie through GetTermbaseCookie, using the inherited Cookie and
 * Privilege, and forwards that cookie with its other arguments to the matching ConnectionProvider
 * call. Entry content is compressed with EntryXmlProcessor on the way out and decompressed on the
 * way back, but only in the methods that do so explicitly. The JSON variants first convert JSON to
 * an entry entity and then to XML, so they send the provider the same compressed XML as the plain
 * methods. The two reorganize calls block on a returned task cookie, GetConceptHTML rewraps one
 * COM error for online callers, and GetOrganization alone passes a name instead of a cookie.
 */
using System;
using Garletor.MultiTerm.Core.XmlProcessor;
using Garletor.MultiTerm.Core.JsonProcessor;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// ConnectionProvider, Cookie, Privilege, ConnectedUserID, FromOnline, Parent and WaitForTask
    /// are not declared in this class, so they come from TerminologyConnectorProxy. This class
    /// holds no state of its own beyond what it sets in the constructor.
    /// </summary>
    public class TermbaseProxy : TerminologyConnectorProxy
    {
        #region Constructors

        /// <summary>
        /// Being internal, the constructor can be called only from within this assembly. It records
        /// the owning connector in Parent and does nothing else, so no connection work happens
        /// until a method is called.
        /// </summary>
        internal TermbaseProxy(TerminologyConnector parent)
        {
            Parent = parent;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The cookie is computed again on every call, because nothing here caches it. Each method
        /// therefore sees the current Cookie and Privilege values at the time it runs.
        /// </summary>
        public string Name(string physicalDBName)
        {
            return ConnectionProvider.TermbaseName(GetTermbaseCookie(physicalDBName));
        }

        public string InnerSchema(string physicalDBName)
        {
            return ConnectionProvider.TermbaseInnerSchema(GetTermbaseCookie(physicalDBName));
        }

        public string Definition(string physicalDBName)
        {
            return ConnectionProvider.TermbaseDefinition(GetTermbaseCookie(physicalDBName));
        }

        public string Statistics(string physicalDBName)
        {
            return ConnectionProvider.TermbaseStatistics(GetTermbaseCookie(physicalDBName));
        }

        /// <summary>
        /// Returns the provider's boolean unchanged. This class applies no interpretation of its
        /// own.
        /// </summary>
        public bool Security(string physicalDBName)
        {
            return ConnectionProvider.TermbaseSecurity(GetTermbaseCookie(physicalDBName));
        }

        /// <summary>
        /// newDefinition goes to the provider as given. Unlike concept content, it is not passed
        /// through CompressEntryXml.
        /// </summary>
        public void UpdateDefinition(string physicalDBName, string newDefinition)
        {
            ConnectionProvider.TermbaseUpdateDefinition(GetTermbaseCookie(physicalDBName), newDefinition);
        }

        public void Reorganize(string physicalDBName)
        {
            // Filled by the provider with the identifier of the reorganization task. WaitForTask
            // then uses it.
            string taskCookie;

            ConnectionProvider.TermbaseReorganize(GetTermbaseCookie(physicalDBName), out taskCookie);
            // Blocks until WaitForTask returns, so Reorganize does not finish before the task it
            // started. The value 5000 is passed as WaitForTask's second argument.
            WaitForTask(taskCookie, 5000);
        }

        public void SetExclusiveAccess(string physicalDBName)
        {
            ConnectionProvider.TermbaseSetExclusiveAccess(GetTermbaseCookie(physicalDBName));
        }

        /// <summary>
        /// Uses the inherited ConnectedUserID rather than a caller-supplied user, unlike
        /// GetConceptEx. The provider returns compressed entry XML, which is decompressed before it
        /// is returned.
        /// </summary>
        public string GetConcept(string physicalDBName, int conceptID, bool fromExport, bool fromMon)
        {
            string concept = ConnectionProvider.TermbaseGetConcept(GetTermbaseCookie(physicalDBName),
                conceptID, ConnectedUserID, fromExport, fromMon);

            return EntryXmlProcessor.DecompressEntryXml(concept);
        }

        /// <summary>
        /// The caller chooses userID here. The provider's string is returned exactly as received,
        /// without the DecompressEntryXml step that GetConcept applies.
        /// </summary>
        public string GetConceptEx(string physicalDBName, int conceptID, int userID, bool fromExport, bool fromMon, int activeCatalogueobjectID, bool fullForm)
        {
            return ConnectionProvider.TermbaseGetConceptX(GetTermbaseCookie(physicalDBName),
                conceptID, userID, fromExport, fromMon, activeCatalogueobjectID, fullForm);
        }

        public void UpdateContentWithoutCacheUpdate(string physicalDBName, string newContent, int conceptID)
        {
            // newContent is compressed before sending, so callers pass plain entry XML and never
            // handle the compressed form.
            ConnectionProvider.TermbaseUpdateContentWithoutCacheUpdate(GetTermbaseCookie(physicalDBName), EntryXmlProcessor.CompressEntryXml(newContent), conceptID);
        }

        public int AddConcept(string physicalDBName, string concept, bool import)
        {
            // The int returned is whatever TermbaseAddConcept reports. The entry XML is compressed
            // first, as with every concept upload in this class.
            return ConnectionProvider.TermbaseAddConcept(GetTermbaseCookie(physicalDBName), EntryXmlProcessor.CompressEntryXml(concept), import);
        }

        public int AddConceptJson(string physicalDBName, string conceptJson, bool import)
        {
            // Parses the JSON into an entry entity. It is then serialised back to XML so the
            // provider receives the same format as AddConcept.
            var entry = JsonProcessor.GetEntryEntity(conceptJson);

            //Convert to xml here, we want to pass the same type of file as before.
            var concept = EntryXmlProcessor.ToXml(entry);
            
            // From here on AddConceptJson behaves exactly like AddConcept: compress, then call
            // TermbaseAddConcept with the caller's import flag.
            return ConnectionProvider.TermbaseAddConcept(GetTermbaseCookie(physicalDBName), EntryXmlProcessor.CompressEntryXml(concept), import);
        }

        public int SaveConceptJson(string physicalDbName, string conceptJson)
        {
            // Performs the same JSON-to-entity-to-XML conversion as AddConceptJson, but in a
            // single expression.
            var concept = EntryXmlProcessor.ToXml(JsonProcessor.GetEntryEntity(conceptJson));

            // Goes through TermbaseAddConcept, not an update call, with import fixed to false.
            // SaveConceptJson(db, json) is therefore the same as AddConceptJson(db, json, false).
            return ConnectionProvider.TermbaseAddConcept(GetTermbaseCookie(physicalDbName), EntryXmlProcessor.CompressEntryXml(concept), false);
        }

        public int AddBLOB(string physicalDBName, int conceptID, string tag, string blob64)
        {
            // tag and blob64 are forwarded unchanged, with no compression or decoding in this
            // class.
            return ConnectionProvider.TermbaseAddBLOB(GetTermbaseCookie(physicalDBName), conceptID, tag, blob64);
        }

        public string GetBLOB(string physicalDBName, int blobID, out string ptag)
        {
            // The provider delivers both the tag and the data through out parameters. The tag is
            // passed straight to the caller's ptag, and the data is returned.
            string bloba64;

            ConnectionProvider.TermbaseGetBLOB(GetTermbaseCookie(physicalDBName), blobID, out ptag, out bloba64);

            return bloba64;
        }

        public void UpdateConcept(string physicalDBName, int conceptID, string concept, string conceptCookie)
        {
            // The concept is compressed before sending. conceptCookie is forwarded as given,
            // without being checked or generated here.
            ConnectionProvider.TermbaseUpdateConcept(GetTermbaseCookie(physicalDBName), conceptID, EntryXmlProcessor.CompressEntryXml(concept), conceptCookie);
        }

        public void UpdateConceptJson(string physicalDBName, int conceptID, string conceptJson, string conceptCookie)
        {
            // The JSON is converted to an entity and then to XML, as in AddConceptJson, before the
            // same compressed update call as UpdateConcept.
            var entry = JsonProcessor.GetEntryEntity(conceptJson);

            //Convert to xml here, we want to pass the same type of file as before.
            var concept = EntryXmlProcessor.ToXml(entry);

            ConnectionProvider.TermbaseUpdateConcept(GetTermbaseCookie(physicalDBName), conceptID, EntryXmlProcessor.CompressEntryXml(concept), conceptCookie);
        }

        public void DeleteConcept(string physicalDBName, int conceptID)
        {
            ConnectionProvider.TermbaseDeleteConcept(GetTermbaseCookie(physicalDBName), conceptID);
        }

        public string LockConcept(string physicalDBName, int conceptID, bool Steal)
        {
            // Steal is forwarded unchanged. The string the provider returns is handed back as is.
            return ConnectionProvider.TermbaseLockConcept(GetTermbaseCookie(physicalDBName), conceptID, Steal);
        }

        public void UnlockConcept(string physicalDBName, int conceptID, string conceptCookie)
        {
            // conceptCookie is passed through untouched, like the cookie in UpdateConcept.
            ConnectionProvider.TermbaseUnlockConcept(GetTermbaseCookie(physicalDBName), conceptID, conceptCookie);
        }

        public string GetLockInfo(string physicalDBName, int conceptID)
        {
            return ConnectionProvider.TermbaseGetLockInfo(GetTermbaseCookie(physicalDBName), conceptID);
        }

        public string Search(string physicalDBName, string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex,
            bool ignoreFilter, bool isFromOnline, out int psearchSpace, out string plastTerm, out int plastConceptID)
        {
            // psearchSpace, plastTerm and plastConceptID come back from the provider. plastTerm
            // and plastConceptID match the types of the lastTerm and lastConceptID inputs of
            // SearchNext and SearchPrevious. The result string is not decompressed.
            return ConnectionProvider.TermbaseSearch(GetTermbaseCookie(physicalDBName), index, query, startingID, maxHits,
                sourceIndex, targetIndex, ignoreFilter, isFromOnline, out psearchSpace, out plastTerm, out plastConceptID);
        }

        public string Browse(string physicalDBName, string index, string startingPoint, int entryid, int Direction, int maxHits)
        {
            // Direction and maxHits are forwarded as raw ints. Their valid ranges are enforced, if
            // at all, by the provider.
            return ConnectionProvider.TermbaseBrowse(GetTermbaseCookie(physicalDBName), index, startingPoint, entryid, Direction, maxHits);
        }

        public int[] GetConceptIDs(string physicalDBName, int startingID, int count, out int IDCount)
        {
            // Returns the provider's array directly. IDCount is reported separately through its
            // out parameter.
            return ConnectionProvider.TermbaseGetConceptIDs(GetTermbaseCookie(physicalDBName), startingID, count, out IDCount);
        }

        public string GetConceptIDsXml(string physicalDBName, int startingID, int count, out int IDCount)
        {
            // Same inputs as GetConceptIDs, but the provider returns the IDs as an XML string.
            return ConnectionProvider.TermbaseGetConceptIDsXml(GetTermbaseCookie(physicalDBName), startingID, count, out IDCount);
        }

        public bool GetCatalog(string physicalDBName)
        {
            return ConnectionProvider.TermbaseGetCatalog(GetTermbaseCookie(physicalDBName));
        }

        public string GetLanguages(string physicalDBName)
        {
            return ConnectionProvider.TermbaseGetLanguages(GetTermbaseCookie(physicalDBName));
        }

        public string LanguagesRead(string physicalDBName)
        {
            string plangXML;

            // The provider fills plangXML through an out parameter, and this wrapper turns that
            // out value into a return value.
            ConnectionProvider.TermbaseLanguagesRead(GetTermbaseCookie(physicalDBName), out plangXML);

            return plangXML;
        }

        public string LanguagesWrite(string physicalDBName)
        {
            string plangXML;

            // Same out-to-return pattern as LanguagesRead, against the write language list.
            ConnectionProvider.TermbaseLanguagesWrite(GetTermbaseCookie(physicalDBName), out plangXML);

            return plangXML;
        }

        public string LanguagesRemove(string physicalDBName)
        {
            string plangXML;

            // Same out-to-return pattern again, here for TermbaseLanguagesRemove.
            ConnectionProvider.TermbaseLanguagesRemove(GetTermbaseCookie(physicalDBName), out plangXML);

            return plangXML;
        }

        public bool IsConceptPresent(string physicalDBName, int conceptID)
        {
            return ConnectionProvider.TermbaseIsConceptPresent(GetTermbaseCookie(physicalDBName), conceptID);
        }

        public void SetPublished(string physicalDBName, bool published)
        {
            ConnectionProvider.TermbaseSetPublished(GetTermbaseCookie(physicalDBName), published);
        }

        public string GetHomonyms(string physicalDBName, string index, string source, string target)
        {
            return ConnectionProvider.TermbaseGetHomonyms(GetTermbaseCookie(physicalDBName), index, source, target);
        }

        public string ContextBrowse(string physicalDBName, object varHits, int conceptID)
        {
            string concepts;

            // varHits is typed object and passed through unconverted. The provider's compressed
            // result is decompressed before it is returned.
            concepts = ConnectionProvider.TermbaseContextBrowse(GetTermbaseCookie(physicalDBName), varHits, conceptID);

            return EntryXmlProcessor.DecompressEntryXml(concepts);
        }

        public bool ConceptMatchesFilter(string physicalDBName, int conceptID, int lFilterId, string sourceIndex, string targetIndex)
        {
            // Tests a stored concept by its ID. ConceptFilterMatch does the same kind of test on
            // entry XML supplied by the caller.
            return ConnectionProvider.TermbaseConceptMatchesFilter(GetTermbaseCookie(physicalDBName), conceptID, lFilterId, sourceIndex, targetIndex);
        }

        public int IncompleteEntry(string physicalDBName, string Concept, bool Import)
        {
            // The caller's Concept is compressed before sending, and Import is forwarded
            // unchanged.
            return ConnectionProvider.TermbaseIncompleteEntry(GetTermbaseCookie(physicalDBName), EntryXmlProcessor.CompressEntryXml(Concept), Import);
        }

        public string ValidationSearch(string physicalDBName, string option, int maxHits)
        {
            return ConnectionProvider.TermbaseValidationSearch(GetTermbaseCookie(physicalDBName), option, maxHits);
        }

        public string GetCrossLinkedConcept(string physicalDBName, object index, string Term, int currentConceptID)
        {
            // index is an object forwarded as is. The compressed entry that comes back is
            // decompressed before it is returned.
            string result = ConnectionProvider.TermbaseGetCrossLinkedConcept(GetTermbaseCookie(physicalDBName), index, Term, currentConceptID);

            return EntryXmlProcessor.DecompressEntryXml(result);
        }

        public bool ConceptFilterMatch(string physicalDBName, string Concept, int filterId, string sourceIndex, string targetIndex)
        {
            // The caller's concept XML is compressed first, so the filter is evaluated against
            // that content, not against a stored concept ID.
            return ConnectionProvider.TermbaseConceptFilterMatch(GetTermbaseCookie(physicalDBName), EntryXmlProcessor.CompressEntryXml(Concept), filterId, sourceIndex, targetIndex);
        }

        public string BrowseNext(string physicalDBName, string term, string index, out string nextTerm)
        {
            // The provider reports the neighbouring term through nextTerm. The returned string is
            // passed on without decompression.
            return ConnectionProvider.TermbaseBrowseNext(GetTermbaseCookie(physicalDBName), term, index, out nextTerm);
        }

        public string BrowsePrevious(string physicalDBName, string term, string index, out string prevTerm)
        {
            // Mirror of BrowseNext, with the neighbouring term reported through prevTerm.
            return ConnectionProvider.TermbaseBrowsePrevious(GetTermbaseCookie(physicalDBName), term, index, out prevTerm);
        }

        public void ActivateFilter(string physicalDBName, int filterId)
        {
            // Only forwards the filter ID. Any record of which filter is active belongs to the
            // provider, and can be read back with GetActiveFilter.
            ConnectionProvider.TermbaseActivateFilter(GetTermbaseCookie(physicalDBName), filterId);
        }

        public void DeactivateFilter(string physicalDBName, int filterId)
        {
            ConnectionProvider.TermbaseDeactivateFilter(GetTermbaseCookie(physicalDBName), filterId);
        }

        public string SearchNext(string physicalDBName, string searchExpression, string lastTerm, int lastConceptID, string index, int maxHits, string sourceIndex, string targetIndex,
            bool ignoreFilter, out string plastTerm, out int plastConceptID)
        {
            // lastTerm and lastConceptID are inputs here. The new position comes back through
            // plastTerm and plastConceptID for the next page.
            return ConnectionProvider.TermbaseSearchNext(GetTermbaseCookie(physicalDBName), searchExpression, lastTerm, lastConceptID, index, maxHits, sourceIndex, targetIndex,
                ignoreFilter, out plastTerm, out plastConceptID);
        }

        public string SearchPrevious(string physicalDBName, string searchExpression, string lastTerm, int lastConceptID, string index, int maxHits, string sourceIndex, string targetIndex,
            bool ignoreFilter, out string plastTerm, out int plastConceptID)
        {
            // Same shape as SearchNext, with the same in and out position arguments, routed to
            // TermbaseSearchPrevious.
            return ConnectionProvider.TermbaseSearchPrevious(GetTermbaseCookie(physicalDBName), searchExpression, lastTerm, lastConceptID, index, maxHits, sourceIndex, targetIndex,
                ignoreFilter, out plastTerm, out plastConceptID);
        }

        public string BrowseUnique(string physicalDBName, string index, string startingPoint, int maxHits)
        {
            return ConnectionProvider.TermbaseBrowseUnique(GetTermbaseCookie(physicalDBName), index, startingPoint, maxHits);
        }

        public int GetEntryCount(string physicalDBName)
        {
            return ConnectionProvider.TermbaseGetEntryCount(GetTermbaseCookie(physicalDBName));
        }

        public int GetConceptRead(string physicalDBName)
        {
            return ConnectionProvider.TermbaseGetConceptRead(GetTermbaseCookie(physicalDBName));
        }

        public int GetConceptWrite(string physicalDBName)
        {
            return ConnectionProvider.TermbaseGetConceptWrite(GetTermbaseCookie(physicalDBName));
        }

        public string GetEntryClassesUnknown(string physicalDBName)
        {
            return ConnectionProvider.TermbaseGetEntryClassesUnknown(GetTermbaseCookie(physicalDBName));
        }

        public string GetActiveFilter(string physicalDBName, out int filterId)
        {
            return ConnectionProvider.TermbaseGetActiveFilter(GetTermbaseCookie(physicalDBName), out filterId);
        }

        public string FindTerms(string physicalDBName, string index, string sentence, int maxHits)
        {
            return ConnectionProvider.TermbaseFindTerms(GetTermbaseCookie(physicalDBName), index, sentence, maxHits);
        }

        public bool ExistNonSystemObjects(string physicalDBName)
        {
            return ConnectionProvider.TermbaseExistNonSystemObjects(GetTermbaseCookie(physicalDBName));
        }

        public string ConceptBrowse(string physicalDBName, string index, int conceptID, int direction, int hits)
        {
            string result = ConnectionProvider.TermbaseConceptBrowse(GetTermbaseCookie(physicalDBName), index, conceptID, direction, hits);

            // Like the other browse calls, but this result is compressed entry XML and is
            // decompressed here.
            return EntryXmlProcessor.DecompressEntryXml(result);
        }

        public bool IsConceptComplete(string physicalDBName, int conceptID)
        {
            return ConnectionProvider.TermbaseIsConceptComplete(GetTermbaseCookie(physicalDBName), conceptID);
        }

        public string GetConceptLocks(string physicalDBName)
        {
            return ConnectionProvider.TermbaseGetConceptLocks(GetTermbaseCookie(physicalDBName));
        }

        public void BreakLock(string physicalDBName, int conceptID)
        {
            // Sends only the concept ID, with no concept cookie, unlike UnlockConcept.
            ConnectionProvider.TermbaseBreakLock(GetTermbaseCookie(physicalDBName), conceptID);
        }

        public void ChangeNameAndDefinition(string physicalDBName, string name, string description)
        {
            ConnectionProvider.TermbaseChangeNameAndDefinition(GetTermbaseCookie(physicalDBName), name, description);
        }

        public void ChangeEntryClasses(string physicalDBName, string entryClassesXML)
        {
            ConnectionProvider.TermbaseChangeEntryClasses(GetTermbaseCookie(physicalDBName), entryClassesXML);
        }

        public string GetEntryClasses(string physicalDBName)
        {
            return ConnectionProvider.GetTermbaseEntryClasses(GetTermbaseCookie(physicalDBName));
        }

        public string GetDefaultEntryClass(string physicalDBName, out int pentryClassID)
        {
            return ConnectionProvider.TermbaseGetDefaultEntryClass(GetTermbaseCookie(physicalDBName), out pentryClassID);
        }

        public bool HasAnyWriteRights(string physicalDBName)
        {
            return ConnectionProvider.TermbaseHasAnyWriteRights(GetTermbaseCookie(physicalDBName));
        }

        public bool CanDeleteEntry(string physicalDBName)
        {
            return ConnectionProvider.TermbaseCanDeleteEntry(GetTermbaseCookie(physicalDBName));
        }

        public bool CanCopyEntry(string physicalDBName)
        {
            return ConnectionProvider.TermbaseCanCopyEntry(GetTermbaseCookie(physicalDBName));
        }

        public bool CanMergeEntry(string physicalDBName)
        {
            return ConnectionProvider.TermbaseCanMergeEntry(GetTermbaseCookie(physicalDBName));
        }

        public bool CanBatchOperations(string physicalDBName)
        {
            return ConnectionProvider.TermbaseCanBatchOperations(GetTermbaseCookie(physicalDBName));
        }

        public bool CanChangeEntryClass(string physicalDBName)
        {
            return ConnectionProvider.TermbaseCanChangeEntryClass(GetTermbaseCookie(physicalDBName));
        }

        public int GetNextConceptID(string physicalDBName)
        {
            int nextConceptID;

            // The provider returns the ID through an out parameter, and this wrapper hands it back
            // as the method's result.
            ConnectionProvider.TermbaseGetNextConceptID(GetTermbaseCookie(physicalDBName), out nextConceptID);

            return nextConceptID;
        }

        public void DeleteMultimedia(string physicalDBName, int conceptID)
        {
            ConnectionProvider.TermbaseDeleteMultimedia(GetTermbaseCookie(physicalDBName), conceptID);
        }

        public string ApplyWriteSecurity(string physicalDBName, string concept)
        {
            // Compresses the caller's entry, has the provider apply write security, and then
            // decompresses the result. Callers see plain XML on both sides.
            string secureConcept = ConnectionProvider.TermbaseApplyWriteSecurity(GetTermbaseCookie(physicalDBName), EntryXmlProcessor.CompressEntryXml(concept));

            return EntryXmlProcessor.DecompressEntryXml(secureConcept);
        }

        public int GetTermCount(string physicalDBName, string index)
        {
            return ConnectionProvider.TermbaseGetTermCount(GetTermbaseCookie(physicalDBName), index);
        }

        public string GetFullPath(string physicalDBName)
        {
            return ConnectionProvider.GetTermbaseFullPath(GetTermbaseCookie(physicalDBName));
        }

        public bool IsReadOnly(string physicalDBName)
        {
            return ConnectionProvider.TermbaseIsReadOnly(GetTermbaseCookie(physicalDBName));
        }

        public int GetChangeDate(string physicalDBName)
        {
            // The int returned is the provider's value. This class does no date conversion.
            return ConnectionProvider.TermbaseGetChangeDate(GetTermbaseCookie(physicalDBName));
        }

        public int GetExpiryDate(string physicalDBName)
        {
            return ConnectionProvider.TermbaseGetExpiryDate(GetTermbaseCookie(physicalDBName));
        }

        public void GetCanImportExport(string physicalDBName, out bool canImport, out bool canExport)
        {
            // Both flags are filled by the single provider call.
            ConnectionProvider.TermbaseGetCanImportExport(GetTermbaseCookie(physicalDBName), out canImport, out canExport);
        }

        public void GetMustUseInputModel(string physicalDBName, out bool mustUseInputModel)
        {
            ConnectionProvider.TermbaseGetMustUseInputModel(GetTermbaseCookie(physicalDBName), out mustUseInputModel);
        }

        public string BrowseEx(string physicalDBName, string index, string startingTerm, int entryid, int direction, int maxHits,
            string sourceIndex, string targetIndex, bool ignoreFilter)
        {
            return ConnectionProvider.TermbaseBrowseEx(GetTermbaseCookie(physicalDBName), index, startingTerm, entryid, direction, maxHits,
                sourceIndex, targetIndex, ignoreFilter);
        }

        public string GetInconsistentHomonyms(string physicalDBName, string index, string source, string target)
        {
            return ConnectionProvider.TermbaseGetInconsistentHomonyms(GetTermbaseCookie(physicalDBName), index, source, target);
        }

        public void ReorganizeEx(string physicalDBName, bool fullReorg, bool fromImport)
        {
            string taskCookie;

            // Same pattern as Reorganize: the provider starts the task, and the method then waits
            // on its cookie.
            ConnectionProvider.TermbaseReorganizeEx(GetTermbaseCookie(physicalDBName), fullReorg, fromImport, out taskCookie);
            WaitForTask(taskCookie, 5000);
        }

        public string GetSearchStatistics(string physicalDBName)
        {
            return ConnectionProvider.TermbaseGetSearchStatistics(GetTermbaseCookie(physicalDBName));
        }

        public void ResetSearchStatistics(string physicalDBName, DateTime removeBefore)
        {
            // removeBefore is forwarded as a DateTime without adjustment.
            ConnectionProvider.TermbaseResetSearchStatistics(GetTermbaseCookie(physicalDBName), removeBefore);
        }

        public void ResetConnectionMode(string physicalDBName)
        {
            ConnectionProvider.TermbaseResetConnectionMode(GetTermbaseCookie(physicalDBName));
        }

        public void ExtractToFile(string physicalDBName, string filePath)
        {
            ConnectionProvider.TermbaseExtractTermbaseToFile(GetTermbaseCookie(physicalDBName), filePath);
        }

        public string MergeEntries(string physicalDBName, string userName, string content, int entryId)
        {
            // content and entryId are forwarded unchanged. The content is not compressed here.
            return ConnectionProvider.TermbaseMergeEntries(GetTermbaseCookie(physicalDBName), userName, content, entryId);
        }

        public string MergeWithCurrentEntry(string physicalDBName, string userName, string currentEntryId, int entryId)
        {
            // Calls the same TermbaseMergeEntries as MergeEntries, placing currentEntryId in the
            // argument position where MergeEntries puts content.
            return ConnectionProvider.TermbaseMergeEntries(GetTermbaseCookie(physicalDBName), userName, currentEntryId, entryId);
        }

        public string BrowseFiltered(string physicalDBName, string Source, string Target, string Startingpoint, int entryId, int Direction, int Maxhits)
        {
            return ConnectionProvider.TermbaseBrowseFiltered(GetTermbaseCookie(physicalDBName), Source, Target, Startingpoint, entryId, Direction, Maxhits);
        }

        public string EncryptConcepts(string physicalDBName, int startingConcept, out int pencryptedConcepts, out int pLastUsedConceptID)
        {
            // Progress comes back through the two out parameters. A caller resuming work would
            // start from a later startingConcept.
            return ConnectionProvider.EncryptConcepts(GetTermbaseCookie(physicalDBName), startingConcept, out pencryptedConcepts, out pLastUsedConceptID);
        }

        public void PrepareEncryption(string physicalDBName)
        {
            ConnectionProvider.PrepareEncryption(GetTermbaseCookie(physicalDBName));
        }

        /// <summary>
        /// readOnly and expiryDate are forwarded unchanged.
        /// </summary>
        public void ValidateEncryption(string physicalDBName, bool readOnly, int expiryDate)
        {
            ConnectionProvider.ValidateEncryption(GetTermbaseCookie(physicalDBName), readOnly, expiryDate);
        }

        public void CancelEncryption(string physicalDBName)
        {
            ConnectionProvider.CancelEncryption(GetTermbaseCookie(physicalDBName));
        }

        public string GetConceptHTML(string physicalDBName, int conceptID, int layoutID, string sourceIndex, string targetIndex, string virtualPath, string fullTextSearchString, bool forEditing, string xrefUrl, string entryName, out string multimediaId, string termbaseEntryClasses)
        {
            // Every argument is forwarded, and multimediaId is filled by the provider. Errors go
            // through the catch below.
            try
            {
                return ConnectionProvider.GetConceptHTML(GetTermbaseCookie(physicalDBName), conceptID, layoutID, sourceIndex, targetIndex, virtualPath, fullTextSearchString, forEditing, xrefUrl, entryName, out multimediaId, termbaseEntryClasses);
            }
            catch (Exception ex)
            {
                // The error is rewrapped only when all three hold: FromOnline is true, the
                // exception is a COMException, and its ErrorCode equals -2147220967.
                if(FromOnline && ex is System.Runtime.InteropServices.COMException && ((System.Runtime.InteropServices.COMException)ex).ErrorCode == -2147220967)
                {
                    // The new plain Exception carries only the code as decimal text, so its
                    // Message is "-2147220967". The original exception is not attached as an inner
                    // exception.
                    throw new Exception(((System.Runtime.InteropServices.COMException)ex).ErrorCode.ToString());
                }
                // Every other failure, including the same code when FromOnline is false, is
                // rethrown with its original stack trace.
                throw;
            }
        }

        public string GetConceptHTMLX(string physicalDBName, string concept,
            int layoutID, string sourceIndex, string targetIndex, string virtualPath,
            string fullTextSearchString, bool forEditing, string xrefUrl, string entryName,
            string termbaseEntryClasses)
        {
            // The concept string is sent as given, not compressed. This method has no error
            // translation, unlike GetConceptHTML.
            return ConnectionProvider.GetConceptHTMLX(GetTermbaseCookie(physicalDBName), concept,
                layoutID, sourceIndex, targetIndex, virtualPath, fullTextSearchString, forEditing, xrefUrl, entryName, termbaseEntryClasses);
        }

        public string GetConceptCSS(string physicalDBName, int objectID)
        {
            return ConnectionProvider.GetConceptCSS(GetTermbaseCookie(physicalDBName), objectID);
        }

        public string GetConceptCSSX(string physicalDBName, int objectID)
        {
            return ConnectionProvider.GetConceptCSSX(GetTermbaseCookie(physicalDBName), objectID);
        }

        public string GetInconsistencyXML(string physicalDBName, string tbName, string term, int duplicateFilterId)
        {
            return ConnectionProvider.GetInconsistencyXML(GetTermbaseCookie(physicalDBName), tbName, term, duplicateFilterId);
        }

        public string GetOrganization(string termbaseName, out string organizationName)
        {
            // The only method here that passes a name directly instead of going through
            // GetTermbaseCookie.
            return ConnectionProvider.TermbaseGetOrganization(termbaseName, out organizationName);
        }
        #endregion

        #region Private methods

        private string GetTermbaseCookie(string physicalDBName)
        {
            // Combines the database name with the inherited Cookie and Privilege on each call. A
            // change to either value therefore takes effect on the next proxy call.
            return TermbaseCookieGeneration.GetTermbaseCookie(physicalDBName, Cookie, Privilege);
        }

        #endregion
    }
}
