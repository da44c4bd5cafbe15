/*
 * Declares a REST client for terminology servers. Every member except GetTermbases takes the
 * termbase identifier as its first argument, so termbase context is passed on each call rather
 * than fixed when the client is created. Concept content moves as XML strings, while termbase
 * metadata, catalog objects and browse results come back as SDK model types.
 */
using GARLETOR.ApiClientSDK.GS.Models.Terminology;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerTerminologyClient
{
    #pragma warning disable CS1591 // Missing XML comments

    public interface IRestServerTerminologyClient
    {
        TermbaseDefinition GetTermbaseDefinition(string termbaseId);
        /// <summary>
        /// Paging starts at pageIndex 1 by default, with up to 100 items per request unless the
        /// caller passes a different limit.
        /// </summary>
        IEnumerable<TermbaseModel> GetTermbases(int pageIndex = 1, int limit = 100);
        bool IsTermbaseReadOnly(string termbaseId);
        bool MustUseInputModel(string termbaseId);
        bool CanReadConcepts(string termbaseId);
        bool CanWriteConcepts(string termbaseId);
        bool CanChangeEntryClass(string termbaseId);
        /// <summary>
        /// Returns two separate flags through out parameters, so a caller gets both import and
        /// export rights from one call.
        /// </summary>
        void CanImportExport(string termbaseId, out bool canImport, out bool canExport);

        void DeleteConcept(string termbaseId, int id);

        ActiveCatalogObjects GetActiveCatalogObjects(string termbaseId);
        string GetConcept(string termbaseId, int id);
        int AddConcept(string termbaseId, string conceptXml);
        void UpdateConcept(string termbaseId, string conceptXml);
        void ActivateFilter(string termbaseId, int id);
        string GetCatalogObjectXML(string termbaseId, int objectId);
        /// <summary>
        /// Unlike Search, returns a typed TermsListModel. The position is a term and concept id
        /// pair, and direction comes from the TermSearchDirection enum.
        /// </summary>
        TermsListModel BrowseTermbase(string termbaseId, string sourceLanguage, string targetLanguage, string lastTerm, int lastConceptId, int pageSize, int filterId, TermSearchDirection searchDirection);
        /// <summary>
        /// Returns the result as a raw string. With the defaults, target terms are not required,
        /// the page size is 100, no start position is given (lastConceptId 0, lastTerm null) and
        /// filterId is 0.
        /// </summary>
        string Search(string termbaseId, string sourceLanguage, TermSearchType searchType, string query, string targetlanguage, bool targetRequired = false, int pageSize = 100, int lastConceptId = 0, string lastTerm = null, int filterId = 0);
        byte[] GetMultimediaObject(string termbaseId, int id);
        int AddMultimediaObject(string termbaseId, int conceptId, MultimediaObject multimediaObject);
        /// <summary>
        /// Lock and unlock name their first argument termbaseGuid, whereas the other members call
        /// it termbaseId.
        /// </summary>
        string LockConcept(string termbaseGuid, int conceptId, bool steal);
        void UnlockConcept(string termbaseGuid, int conceptId);
        string GetObjectXMLRepresentation(string termbaseId);
        string GetCrossLinkedConcept(string termbaseId, string index, string term);
        string GetLockInfo(string termbaseId, int conceptId);

        /// <summary>
        /// Fetches several concepts in one request and wraps them in a single
        /// ConceptXmlBatchResponse.
        /// </summary>
        ConceptXmlBatchResponse GetConceptBatch(string termbaseId, List<int> conceptIds);
    }
    #pragma warning restore CS1591 // Missing XML comments
}
