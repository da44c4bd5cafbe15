namespace GARLETOR.ApiClientSDK.GS
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Models.Terminology;
    using Models.Terminology.Enums;
    using Models.Terminology.Multimedia;

    /// <summary>
    /// Client interface for terminology management V2
    /// </summary>
    public interface ITerminologyManagementV2Client
    {
        /// <summary>
        /// Get termbase defination 
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase to retrieve.</param>
        /// <returns>specified termbase</returns>
        Task<TermbaseDefinition> GetTermbaseDefinitionAsync(string termbaseId);

        /// <summary>
        /// Retrieve All termbases from termbase management service
        /// </summary>
        /// <param name="pageIndex">specifies an integer that is the index of the page of results.</param>
        /// <param name="limit">specifies an integer that indicates the number of results to display.</param>
        /// <returns>list of termbase awaiting for result</returns>
        Task<TermbasesResponseModel> GetTermbasesAsync(int pageIndex = 1, int limit = 100);

        /// <summary>
        /// Get concept by ID.
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase containing the concept to retrieve.</param>
        /// <param name="conceptId">specifies the unique identifier of the concept to retrieve. This ID is unique to each concept within the termbase.</param>
        /// <returns>specified concept</returns>
        Task<ConceptModel> GetConceptAsync(string termbaseId, int conceptId);

        /// <summary>
        /// Adds a new concept to the specified termbase
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase that the new concept will be added to.</param>
        /// <param name="conceptToAdd">new concept to add.</param>
        /// <returns>added concept origin state properties</returns>
        Task<ConceptModel> AddConceptAsync(string termbaseId, ConceptModel conceptToAdd);

        /// <summary>
        /// Edit an existing concept and return current state
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase containing the concept to edit.</param>
        /// <param name="conceptToEdit">specify concept to edit in current state.</param>
        /// <returns>current state update</returns>
        Task<ConceptModel> EditConceptAsync(string termbaseId, ConceptModel conceptToEdit);

        /// <summary>
        /// Deletes the specified concept from the termbase.
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase containing the concept to delete.</param>
        /// <param name="conceptId">specifies the unique identifier of the concept to delete. This ID is unique to each concept within the termbase.</param>
        Task DeleteConceptAsync(string termbaseId, int conceptId);

        /// <summary>
        /// Get object catalog
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase to retrieve.</param>
        /// <returns></returns>
        Task<ActiveCatalogObjectsResponseModel> GetActiveCatalogObjectsAsync(string termbaseId);

        /// <summary>
        /// sets the active object in termbase
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase to retrieve.</param>
        /// <param name="termbaseCatalogObjectId">specifies the termbase catalog object.</param>
        /// <returns>void</returns>
        Task SetActiveCatalogObjectAsync(string termbaseId, int termbaseCatalogObjectId);

        /// <summary>
        /// retrieves the catalog object defination.
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase to retrieve.</param>
        /// <param name="termbaseCatalogObjectId">specifies the termbase catalog object.</param>
        /// <returns>specify catalog object by its id</returns>
        Task<string> GetCatalogObjectXmlAsync(string termbaseId, int termbaseCatalogObjectId);

        /// <summary>
        /// browse terms in a termbase using springindex, sets the results in a list
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase to browse.</param>
        /// <param name="searchDirection">specifies the searchDirection.</param>
        /// <param name="sourceLanguage">specifies the source language to search in.</param>
        /// <param name="targetLanguage">specifies the target language to search in.</param>
        /// <param name="lastTerm">specifies the term to start the bowse at.</param>
        /// <param name="lastConceptId">specifies the unique identifier of the target language term.</param>
        /// <param name="pageSize">specifies the number of terms to return.</param>
        /// <param name="filterId">specifies the unique identifier of the termbase filter to use (if using one)</param>
        /// <returns>search by sprinlgindex</returns>
        Task<TermsListModel> BrowseTermsAsync(string termbaseId, TermSearchDirection searchDirection, string sourceLanguage, string targetLanguage, string lastTerm, int lastConceptId = 0, int pageSize = 100, int filterId = 0);

        /// <summary>
        /// Search terms in a termbase, sets the results in a list
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase to search in.</param>
        /// <param name="sourceLanguage">specifies the source language to search in.</param>
        /// <param name="searchType">specifies the type of search operation. ie, between startin string or contain string etc</param>
        /// <param name="query">specifies the query to search for.</param>
        /// <param name="targetLanguage">specifies the target language of the search. If specified a successfull search returns a concept where the query appears in both the source and target language</param>
        /// <param name="targetRequired">specifies a true or false flag. If true, a successfull search will only return concepts that contain a term in the specified target language</param>
        /// <param name="pageSize">specifies the number of terms to return.</param>
        /// <param name="lastConceptId">specifies the unique identifier of the target language term.</param>
        /// <param name="lastTerm">specifies the term to start the bowse at.</param>
        /// <param name="filterId">specifies the unique identifier of the termbase filter to use (if using one)</param>
        /// <returns>returns xml search paths</returns>
        Task<string> SearchTermsAsync(string termbaseId, string sourceLanguage, TermSearchType searchType, string query, string targetLanguage, bool targetRequired = false, int pageSize = 100, int lastConceptId = 0, string lastTerm = "", int filterId = 0);

        /// <summary>
        /// gets image from termbase for specified image id.
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase containing the image.</param>
        /// <param name="imageId">specifies the unique identifier of the image to retrieve.</param>
        /// <returns>bytes corresponding to the image you asked for.</returns>
        Task<byte[]> GetImageAsync(string termbaseId, int imageId);

        /// <summary>
        /// Adds a new image to the specified termbase. 
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase that the image will be added to.</param>
        /// <param name="imageModel">specifies image model.</param>
        /// <returns>returns id of the new added images</returns>
        Task<int> AddImageAsync(string termbaseId, ImageModel imageModel);

        /// <summary>
        /// gets the XML for a concept
        /// </summary>
        /// <param name="termbaseId">specifies the unique identifier (GUID) of the termbase containing the concept to retrieve.</param>
        /// <param name="conceptId">specifies the unique identifier of the concept to retrieve. This ID is unique to each concept within the termbase.</param>
        /// <returns>the XML for the specified concept</returns>
        Task<string> GetConceptXmlAsync(string termbaseId, int conceptId);
        
        /// <summary>
        /// add a new concept from XML
        /// </summary>
        /// <param name="termbaseGuid">specifies the unique identifier (GUID) of the termbase that the image will be added to.</param>
        /// <param name="conceptXml">specify concept in xml format</param>
        /// <param name="isComplete">determines if concept is complete or not</param>
        /// <returns>id of the added new concept</returns>
        Task<int> AddConceptXmlAsync(string termbaseGuid, string conceptXml, bool isComplete = true);

        /// <summary>
        /// edits an existing concept from XML
        /// </summary>
        /// <param name="termbaseGuid">specifies the unique identifier (GUID) of the termbase containing the concept to lock.</param>
        /// <param name="conceptXml">specifies concept in xml format</param>
        /// <returns>void if succecssful</returns>
        Task EditConceptXmlAsync(string termbaseGuid, string conceptXml);

        /// <summary>
        /// Locks the specified concept within the termbase.
        /// </summary>
        /// <param name="termbaseGuid">specifies the unique identifier (GUID) of the termbase containing the concept to lock.</param>
        /// <param name="conceptId">specifies the unique identifier of the concept to lock. This ID is unique to each concept within the termbase.</param>
        /// <param name="stealLock">specifies that the lock should be stolen from another user. Users who are not providing a value for this parameter will also steal locks made by the system.</param>
        /// <returns>concept lock user name.</returns>
        Task<string> LockConceptAsync(string termbaseGuid, int conceptId, bool stealLock = false);

        /// <summary>
        /// Unlocks the specified concept within the termbase.
        /// </summary>
        /// <param name="termbaseGuid">specifies the unique identifier (GUID) of the termbase containing the concept to lock.</param>
        /// <param name="conceptId">specifies the unique identifier of the concept to lock. This ID is unique to each concept within the termbase.</param>
        /// <returns>void if success</returns>
        Task UnlockConceptAsync(string termbaseGuid, int conceptId);

        /// <summary>
        /// gets the object XML from the server
        /// </summary>
        /// <param name="termbaseGuid">specifies the unique identifier (GUID) of the termbase to retrieve.</param>
        /// <returns>the XML description of the termbase</returns>
        Task<string> GetObjectXMLAsync(string termbaseGuid);

        /// <summary>
        /// gets the concept that a specified term refers to, where the term is expressed in a specific cross language
        /// </summary>
        /// <param name="termbaseGuid">specifies the unique identifier (GUID) of the termbase to request the concept from.</param>
        /// <param name="index">specifies the index of the cross language to use for the lookup.</param>
        /// <param name="term">specifies the term for which the concept is required.</param>
        /// <returns>specifies the concept as XML of the specified term.</returns>
        Task<string> GetCrossLinkedConceptAsync(string termbaseGuid, string index, string term);

        /// <summary>
        /// gets concept by concept ID
        /// </summary>
        /// <param name="termbaseGuid">specifies the unique identifier (GUID) of the termbase containing the concept to retrieve.</param>
        /// <param name="conceptIds">List of concept unique identifier to retrieve.</param>
        Task<ConceptXmlBatchResponse> GetConceptXmlBatchAsync(string termbaseGuid, List<int> conceptIds);
    }
}
