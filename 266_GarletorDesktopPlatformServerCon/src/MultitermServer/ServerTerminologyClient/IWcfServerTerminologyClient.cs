/*
 * Declares a WCF terminology client whose members take no termbase identifier, because the
 * termbase is fixed when the factory creates it from a termbase cookie. Concepts move as XML
 * strings with int ids. Updates and unlocks also take a concept cookie string.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerTerminologyClient
{
    #pragma warning disable CS1591 // Missing XML comments

    public interface IWcfServerTerminologyClient
    {
        string GetUnknownEntryClasses();
        int GetEntriesCount();
        string GetTermbases();
        bool IsTermbaseReadOnly();
        bool MustUseInputModel();
        bool CanReadConcepts();
        bool CanWriteConcepts();
        bool CanChangeEntryClass();
        void CanImportExport(out bool canImport, out bool canExport);

        void DeleteConcept(int id);

        int GetActiveFilter();
        
        int GetNextConceptId();

        string GetConcept(int id);
        int AddConcept(string concept, bool import);
        void UpdateConcept(int conceptId, string conceptXml, string conceptCookie);

        void ActivateFilter(int id);
              
        string GetObjectXMLRepresentation(int objectId);
        
        /// <summary>
        /// Direction is a plain int here, not an enum. Both an index and separate source and target
        /// index names are passed.
        /// </summary>
        string BrowseTermbase(string  index, string startingTerm, int entryId, int direction, int maxhits, string sourceIndex, string targetIndex, bool ignoreFilter);
        
        /// <summary>
        /// Takes the same arguments as SearchInTarget, including the ignoreFilter and isFromOnline
        /// flags, and returns the results as a string.
        /// </summary>
        string Search(string index, string query, int startingId, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, bool isFromOnline);
        
        MultimediaObject GetMultimediaObject(int id);
        int AddMultimediaObject(int conceptId, MultimediaObject multimediaObject);
        
        /// <summary>
        /// Returns a string. UnlockConcept and UpdateConcept take a conceptCookie string alongside
        /// the concept id.
        /// </summary>
        string LockConcept(int conceptId, bool steal);
        void UnlockConcept(int conceptId, string conceptCookie);

        string GetCatalogXMLRepresentationForType(int catalogObject, bool includeDescription);
        string ApplyWriteSecurity(string concept);
        void DeactivateFilter(int id);
        bool IsProviderUpToDate(string path);
        /// <summary>
        /// Has no arguments and returns nothing. It acts on the termbase this client was created
        /// for.
        /// </summary>
        void Uninitialize();

        string SearchInTarget(string index, string query, int startingID, int maxHits, string sourceIndex, string targetIndex, bool ignoreFilter, bool isFromOnline);

        string GetCrossLinkedConcept(string index, string term, int currentEntryId);
        string GetLockInfo(int conceptId);
        
        /// <summary>
        /// Each permission set, for writing, reading and removing languages, comes back as a
        /// separate string.
        /// </summary>
        string GetLanguagesWritePermissions();
        string GetLanguagesReadPermissions();
        string GetLanguagesRemovePermissions();
    }
    #pragma warning restore CS1591 // Missing XML comments
}
