using Garletor.Core.Bcm.BcmModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Models.TmService;

namespace GARLETOR.ApiClientSDK.GS.Interfaces
{
    /// <summary>
    /// Client interface for Translation Memory REST API V4
    /// </summary>
    public interface ITmServiceClient
    {
        /// <summary>
        /// ClientSettings
        /// </summary>
        TmServiceClientSettings ClientSettings { get; set; }
        
        //TM Service endpoints
        /// <summary>
        /// Add a new Field based on the supplied Field Template.
        /// </summary>
        /// <param name="fieldTemplateId">id of the field template to use as the basis for the new Field</param>
        /// <param name="field"> new field to add </param>
        /// <returns>The returned Field object</returns>
        Task<RestField> AddFieldAsync(Guid fieldTemplateId, RestField field);

        /// <summary>
        /// Add a new Language Resource.  The POSTed Language Resource must contain a valid LanguageResourceTemplate id.
        /// </summary>
        /// <param name="languageResourceTemplateId">The id of the Language Resource Template to add Language Resource to</param>
        /// <param name="languageResource"> existing language resource</param>
        /// <returns>The newly created Language Resource Object</returns>
        Task<RestLanguageResource> AddLanguageResourceAsync(Guid languageResourceTemplateId, RestLanguageResource languageResource);

        /// <summary>
        /// Add or update a translation unit in the specified translation memory. If the translation unit does not exist, a new TU will be added. 
        ///If the translation unit already exists, the existing TU will be updated with the new TU fields and content. 
        /// Existing TU fields not supplied in the add or update request will not be deleted (use the Edit Translation Units endpoint to delete a TU field). 
        /// The translation unit, its fields, and content are uniquely identified by the SHA-512 hashes which can be generated using locally using the RestBcmTranslationUnit .ComputeHashes() method.
        /// </summary>
        /// <remarks>This method may throw <see cref="System.Net.Http.HttpRequestException"/> with <see cref="System.Net.Http.HttpResponseMessage"/> <c>"StatusCode": 409</c>, if another TU would have the same content and fields as this TU.  In this case, try again instead with the method <see cref="EditTranslationUnitsAsync(Guid, string, string, RestEditTranslationUnits)"/></remarks>
        /// <param name="tmId">Id of the translation memory that will be updated.</param>
        /// <param name="update">Request body for this REST method</param>
        /// <returns>The list of new or updated translation units.</returns>
        Task<List<RestImportResult>> AddOrUpdateTranslationUnitsAsync(Guid tmId, RestUpdateBcmTranslationUnitUsingHash update);

        /// <summary>
        /// Add translation units to a TM without checking if it already exists.
        /// For each added TU, you must supply its source and target languages. In addition, you must supply the TU fields and content for both source and target languages.
        /// </summary>
        /// <param name="tmId">Id of the translation memory that will be updated.</param>
        /// <param name="data">Request body for this REST method</param>
        /// <returns>The list of import results.</returns>
        Task<List<RestImportResult>> AddTranslationUnitsAsync(Guid tmId, RestBcmTranslationUnit data);

        /// <summary>
        /// Apply the specified Field values to the regions of the translation memory formed by the intersection of the given source and target languages.
        /// </summary>
        /// <param name="tmId">Id of the translation memory that will be updated.</param>
        /// <param name="sourceLanguage">Source language code of the translation unit languages. This is a language code in BCP-47 format, for example "en-US".</param>
        /// <param name="targetLanguage">Target language code of the translation unit languages. This is a language code in BCP-47 format, for example "en-US".</param>
        /// <param name="tuApplyFields">Request body for this REST method and list of fields and values in either/both of source or/and target language</param>
        /// <returns>The number of translation units changed.</returns>
        /// <remarks>iSince in the current implementation, the target culture is optional and cannot be * means that requests for multiple target languages cannot be made together.</remarks>
        Task<int> ApplyFieldsToTranslationUnitsAsync(Guid tmId, String sourceLanguage, String targetLanguage, RestTuApplyFields tuApplyFields);

        /// <summary>
        /// Pre-computed logic for more common scenarios for segment, subsegment and document context searches to support advanced search operations in Studio.
        /// </summary>
        /// <param name="tmId">Id of the translation memory that will be updated.</param>
        /// <param name="sourceLanguage">Source language code of the translation unit languages. This is a language code in BCP-47 format, for example "en-US".</param>
        /// <param name="targetLanguage">Target language code of the translation unit languages. This is a language code in BCP-47 format, for example "en-US".</param>
        /// <param name="search">Search parameters</param>
        /// <returns>search  results of the translation memory for matching translation units and their source and target fields and related metadata.</returns>
        Task<RestSearchResults> ConcordanceSearchAsync(Guid tmId, String sourceLanguage, String targetLanguage, RestConcordanceSearch search);

        /// <summary>
        /// Create a container.  The newly created container object is returned.
        /// </summary>
        /// <param name="container">A container object used to create the container resource.</param>
        /// <returns>The newly created container resource.</returns>
        Task<RestContainer> CreateContainerAsync(RestContainer container);

        /// <summary>
        /// Create a database server.  The newly created database server object is returned.
        /// </summary>
        /// <param name="databaseServer">A database server object used to create the database server resource.</param>
        /// <returns>The newly created database server resource.</returns>
        Task<RestDatabaseServer> CreateDatabaseServerAsync(RestDatabaseServer databaseServer);
        
        /// <summary>
        /// Create a new field template.  The POSTed field template must include a TM id in its resource id property.  TM-specific field templates are unique to the Translation Memory they are contained in.  
        /// Ids for field templates are autogenerated by the service, any id contained in the POSTed object will be ignored.
        /// </summary>
        /// <param name="fieldTemplate">The field template object to create.</param>
        /// <returns>The newly created field template.</returns>
        Task<RestFieldTemplate> CreateFieldTemplateAsync(RestFieldTemplate fieldTemplate);

        /// <summary>
        /// Create a new Language Resource Template.  The POSTed Language Resource Template must include a TM id in its resource id property.  TM-specific templates are unique to the Translation Memory they are contained in.  
        /// The TemplateKey property on supplied Language Resource Templates is required for adding LanguageResource objects to the template in the future.
        /// </summary>
        /// <param name="template">The Language Resource Template to create.</param>
        /// <returns>The newly created Language Resource Template.</returns>
        Task<RestLanguageResourceTemplate> CreateLanguageResourceTemplateAsync(RestLanguageResourceTemplate template);


        /// <summary>
        /// Create a translation memory.  The newly created translation memory object is returned.
        /// </summary>
        /// <param name="tm">A translation memory object used to create the translation memory resource.</param>
        /// <returns>The newly created translation memory resource.</returns>
        Task<TranslationMemory> CreateTranslationMemoryAsync(TranslationMemory tm);

        /// <summary>
        /// Deletes the container with the specified id.
        /// </summary>
        /// <param name="containerId">The id of the container to delete.</param>
        Task DeleteContainerAsync(Guid containerId);

        /// <summary>
        /// Delete a database server by Id
        /// </summary>
        /// <param name="databaseServerId">The Id of the database server to delete.</param>
        Task DeleteDatabaseServerAsync(Guid databaseServerId);

        /// <summary>
        /// Delete a Field specified by the field template id and field id
        /// </summary>
        /// <param name="fieldTemplateId">The id of the field template used to create the field</param>
        /// <param name="fieldId">The id of the field to delete</param>
        Task DeleteFieldAsync(Guid fieldTemplateId, Guid fieldId);

        /// <summary>
        /// Deletes  a field template by id.  Field templates with defined fields cannot be deleted.  TM-specific field templates are unique to the Translation Memory they are contained in.
        /// </summary>
        /// <param name="fieldTemplateId">The id of the field template to delete.</param>
        Task DeleteFieldTemplateAsync(Guid fieldTemplateId);


        /// <summary>
        /// Delete a Language Resource specified by the Language Resource Template id and Language Resource id
        /// </summary>
        /// <param name="languageResourceTemplateId">The Id of the Language Resource template used to create the field</param>
        /// <param name="languageResourceId">The id of the field to delete</param>
        Task DeleteLanguageResourceAsync(Guid languageResourceTemplateId, Guid languageResourceId);

        /// <summary>
        /// Deletes  Language Resource Template.  However Language Resource Templates that have LanguageResources defined for them cannot be deleted.
        ///TM-specific Language Resource Templates are unique to the Translation Memory they are contained in.
        /// </summary>
        /// <param name="templateId">The Id of the Language Resource Template to delete</param>
        Task DeleteLanguageResourceTemplateAsync(Guid templateId);

        /// <summary>
        /// Deletes the translation memory with the specified id.
        /// </summary>
        /// <param name="tmId">Specifies the id of the translation memory object to be removed.</param>
        Task DeleteTranslationMemoryAsync(Guid tmId);

        /// <summary>
        /// Deletes the translation units whose ids are listed, within the region of the TM formed
        /// by the given source and target languages. As in the other TU methods of this interface,
        /// both languages are BCP-47 codes such as "en-US". The ids are the integer TU ids used
        /// throughout this client, not GUIDs. An empty array still goes through this overload. The
        /// integer result comes back from the call, and the caller should read it rather than
        /// assume it equals the array length.
        /// </summary>
        Task<int> DeleteTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, int[] translationUnitIds);
        /// <summary>
        /// Range overload of the delete: it starts at startTuId and covers up to count units, in
        /// the same way as the deprecated GetTranslationUnitsAsync overload with the same
        /// parameters. For example, startTuId 100 with count 50 addresses at most the fifty units
        /// that follow id 100. The filter is optional and null is its default, so a call with no
        /// filter is not narrowed by any expression. This overload also returns an integer.
        /// </summary>
        Task<int> DeleteTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, int startTuId, int count, RestFilterExpression filter = null);
        /// <summary>
        /// Request-object overload of the delete. It differs from the other two overloads only in
        /// its last parameter and in returning a string instead of an integer. The
        /// DeleteRequestTranslationUnit parameter defaults to null. Because all three overloads
        /// share the first three parameters, passing a literal null as the fourth argument matches
        /// both the int[] and the DeleteRequestTranslationUnit overload. The call is then
        /// ambiguous, so the argument must be typed or cast to pick one.
        /// </summary>
        Task<string> DeleteTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, DeleteRequestTranslationUnit drtu = null);
        /// <summary>
        /// Document search for one TM. Unlike ConcordanceSearchAsync and TextSearchAsync, it takes
        /// no separate language arguments, so everything the search needs travels in the
        /// RestDocumentSearch body. It returns an array of result sets rather than a single
        /// RestSearchResults, so callers must be prepared to handle several entries, or none.
        /// </summary>
        Task<RestSearchResults[]> DocumentSearchAsync(Guid tmId, RestDocumentSearch search);

        /// <summary>
        /// This endpoint is used to edit a set of translation units to be deleted or have changes made to the field values and contents of one or both of the source and target units.
        /// The edits will be applied in the order received.The method's behavior will be such that only what is specified is changed.
        /// </summary>
        /// <param name="tmId">Id of the translation memory to be edited.</param>
        /// <param name="sourceLanguage">Source language of the translation units to to be edited. </param>
        /// <param name="targetLanguage">Target language of the translation units to to be edited.</param>
        /// <param name="editTus">translation units to to be edited</param>
        /// <returns>The number of translations units changed.</returns>
        Task<int> EditTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnits editTus);

        /// <summary>
        /// This endpoint is used to find all translation units that match the filter and edit them in the same way as <see cref="EditTranslationUnitsAsync(Guid, string, string, RestEditTranslationUnits)"/>.
        /// </summary>
        /// <param name="tmId">Id of the translation memory to be edited.</param>
        /// <param name="sourceLanguage">Source language of the translation units to to be edited.</param>
        /// <param name="targetLanguage">Target language of the translation units to to be edited.</param>
        /// <param name="editTus"></param>
        /// <returns>The number of translations units changed.</returns>
        Task<int> EditTranslationUnitsWithIteratorAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnitsIterated editTus);

        /// <summary>
        /// Preview variant of the TU edit. It takes its own request type and returns
        /// ResponsePreviewEditTranslationUnits rather than the plain count that
        /// EditTranslationUnitsAsync returns. Callers therefore cannot treat its result as the
        /// number of units changed. It shares the TM id and language pair arguments with the other
        /// edit methods.
        /// </summary>
        Task<ResponsePreviewEditTranslationUnits> EditTranslationUnitsWithPreviewAsync(Guid tmId, string sourceLanguage, string targetLanguage, RequestPreviewEditTranslationUnits editTus);
        /// <summary>
        /// Export of one language pair of a TM, narrowed by a filter expression. It returns a
        /// TranslationMemoryExport object rather than file content. Raw bytes in this interface
        /// come from GetBackgroundTaskOutputAsync, which is keyed by a background task id.
        /// </summary>
        Task<TranslationMemoryExport> ExportTmAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestFilterExpression filterExpression);
        /// <summary>
        /// Looks up a background task by its GUID. QueueEditTranslationUnitsAsync is documented to
        /// return the id of such a task, and that id can be polled here.
        /// </summary>
        Task<RestBackgroundTask> GetBackgroundTaskAsync(Guid taskId);
        /// <summary>
        /// Returns the output of a background task as a raw byte array, with no encoding applied on
        /// the way. Callers decode the content themselves. The task is named by the same id that
        /// GetBackgroundTaskAsync accepts.
        /// </summary>
        Task<byte[]> GetBackgroundTaskOutputAsync(Guid taskId);
        /// <summary>
        /// Fetches a single container by id. It is the read counterpart of CreateContainerAsync,
        /// UpdateContainerAsync and DeleteContainerAsync.
        /// </summary>
        Task<RestContainer> GetContainerAsync(Guid containerId);
        /// <summary>
        /// Paged listing of containers. top is the page size and skip is the number of records
        /// passed over before the page starts. With the defaults of 25 and 0, a call returns the
        /// first page only. To read the third page of 25, pass skip 50. A caller that wants
        /// everything must keep raising skip until a page comes back shorter than top.
        /// </summary>
        Task<List<RestContainer>> GetContainersAsync(int top =25, int skip = 0);
        /// <summary>
        /// Fetches a single database server by id. It pairs with CreateDatabaseServerAsync,
        /// UpdateDatabaseServerAsync and DeleteDatabaseServerAsync.
        /// </summary>
        Task<RestDatabaseServer> GetDatabaseServerAsync(Guid databaseServerId);
        /// <summary>
        /// Paged listing of database servers, with the same paging rule as GetContainersAsync. Only
        /// 25 records come back unless top is raised. For example, top 25 with skip 25 returns
        /// records 26 to 50.
        /// </summary>
        Task<List<RestDatabaseServer>> GetDatabaseServersAsync(int top = 25, int skip = 0);
        /// <summary>
        /// Finds duplicate translation units within one language pair of a TM. The position is
        /// carried in a RestDuplicateIterator and the result is a RestDuplicateIteratorResult. This
        /// mirrors the way GetTranslationUnitsAsync pages with RestRegularIterator, so callers keep
        /// passing the iterator to read further.
        /// </summary>
        Task<RestDuplicateIteratorResult> GetDuplicateTranslationUnitsAsync(Guid tmId, String sourceLanguage, String targetLanguage, RestDuplicateIterator iterator);

        /// <summary>
        /// get a single field by id.
        /// </summary>
        /// <param name="fieldTemplateId">The id of the field template used to create the field.</param>
        /// <param name="fieldId">The Id of the field to query details for.</param>
        /// <returns>The field or null if the field was not found.</returns>
        Task<RestField> GetFieldAsync(Guid fieldTemplateId, Guid fieldId);

        /// <summary>
        /// get a list of existing fields for the given field template.
        /// </summary>
        /// <param name="fieldTemplateId">The Id of the field template of the fields to return.</param>
        /// <returns>The list of fields existing for this field template</returns>
        Task<List<RestField>> GetFieldsAsync(Guid fieldTemplateId);

        /// <summary>
        /// Gets a field template by Id.  If the field template could not be retrieved the method returns null.
        /// </summary>
        /// <param name="fieldTemplateId">The Id of the template to retrieve.</param>
        /// <returns>The field template if it could be found.</returns>
        Task<RestFieldTemplate> GetFieldTemplateAsync(Guid fieldTemplateId);

        /// <summary>
        /// Get field templates
        /// </summary>
        /// <param name="includeTmSpecificTemplates">Form parameter to indicate whether or not to include templates belonging to specific TMs.   The default to <c>true</c> to include templates which belong to TMs.</param>
        /// <param name="top">Specifies the number of records to be retrieved.</param>
        /// <param name="skip">Sets the number of records to be retrieved.</param>
        /// <returns>A list of all field templates that are not bound to a TM and optionally field templates that are bound to TMs if they exist.</returns>
        Task<List<RestFieldTemplate>> GetFieldTemplatesAsync(bool includeTmSpecificTemplates = true, int top = 25, int skip = 0);

        /// <summary>
        /// gets by Id. If the LanguageResource was not found, the method returns null
        /// </summary>
        /// <param name="languageResourceTemplateId">The Id of the Language Resource Template the Language Resource belongs to.</param>
        /// <param name="languageResourceId"> The Id of the Language Resource object to retrieve. </param>
        /// <returns>The Language Resource object if it could be found or null.</returns>
        Task<RestLanguageResource> GetLanguageResourceAsync(Guid languageResourceTemplateId, Guid languageResourceId);
        
        /// <summary>
        /// get a list of existing Language Resources for the given Language Resource Template.
        /// </summary>
        /// <param name="languageResourceTemplateId">The Id of the Language Resource template of the Language Resources to be returned.</param>
        /// <returns>The list of Language Resources existing for this Language Resource Template</returns>
        Task<List<RestLanguageResource>> GetLanguageResourcesAsync(Guid languageResourceTemplateId);

        /// <summary>
        /// Gets a Language Resource Template by Id.  If the Language Resource Template could not be retrieved the method returns null.
        /// </summary>
        /// <param name="languageResourceTemplateId">The Id of the Language Resource Template template to retrieve.</param>
        /// <returns>The Language Resource Template if it could be found.</returns>
        Task<RestLanguageResourceTemplate> GetLanguageResourceTemplateAsync(Guid languageResourceTemplateId);

        /// <summary>
        /// Get Language Resource Templates
        /// </summary>
        /// <param name="includeTmSpecificTemplates">Specifies whether Language Resource templates bound to one or more TMs will be included in the query.</param> 
        /// <param name="top">Specifies the number of records to be retrieved.</param>
        /// <param name="skip">Sets the number of records to be retrieved.</param>
        /// <returns>A list of all Language Resource Templates that are not bound to a TM and optionally Language Resource Templates that are bound to TMs if they exist.</returns>
        Task<List<RestLanguageResourceTemplate>> GetLanguageResourceTemplatesAsync(bool includeTmSpecificTemplates = true, int top = 25, int skip = 0);
        
        /// <summary>
        /// Returns information about the licensed usage restrictions on translation memories with respect to the limits of the capacity licensed to the instance.
        /// </summary>
        /// <returns>The licensing information.</returns>
        Task<ResponseLicensingRestrictions> GetLicensingRestrictionsAsync();
        /// <summary>
        /// Resolves a resource group path to an organization id. Here the id comes back as a
        /// string, whereas IUserManagementV3Client.GetOrganizationIdAsync returns a Guid for a
        /// path. A caller that needs a Guid must parse the result.
        /// </summary>
        Task<string> GetOrganizationIdFromPathAsync(string resourceGroupPath);
        /// <summary>
        /// Resolves a resource path together with a resource type to a resource id, returned as a
        /// string. The type is passed separately from the path, so the path alone does not pick the
        /// resource. The string result can be passed as the resourceId of
        /// GetResourcePermissionsAsync, which also takes a string.
        /// </summary>
        Task<string> GetResourceIdFromPathAsync(string resourcePath, string resourceType);

        /// <summary>
        /// Returns the permissions of the authenticated user for the specified resource.
        /// </summary>
        /// <param name="resourceId">Resource id for the check permission request</param>
        /// <param name="permissionsToQuery">List of permissions to query</param>
        /// <returns>list of matched permissions</returns>
        Task<List<string>> GetResourcePermissionsAsync(string resourceId, string[] permissionsToQuery);

        /// <summary>
        /// Gets available translation memories sorted in ascending order.
        /// </summary>
        /// <param name="includeProjectTms">Specifies whether the list of Tms should include project specific TMs or not</param>
        /// <returns>sorted list of all translation memories</returns>
        Task<List<TranslationMemory>> GetTranslationMemoriesAsync(bool includeProjectTms = false);

        /// <summary>
        /// Gets available translation memories based on the specified search query in <see cref="TranslationMemoryQuery"/>.
        /// </summary>
        /// <param name="translationMemoryQuery">The translation memory query.</param>
        /// <returns>A list of translation memories based on a search query.</returns>
        Task<RestPagedResponse<TranslationMemory>> GetTranslationMemoriesAsync(TranslationMemoryQuery translationMemoryQuery);

        /// <summary>
        /// gets available translation memories sorted in ascending and descending order by container id.
        /// </summary>
        /// <param name="containerId"></param>
        /// <returns>sorted list of all translation memories in asc and des order</returns>
        Task<List<TranslationMemory>> GetTranslationMemoriesByContainerIdAsync(Guid containerId);

        /// <summary>
        /// retreives translation memories details by specific id.
        /// </summary>
        /// <param name="tmId">id for requested translation memory</param>
        /// <returns>translation memory for the requested id</returns>
        Task<TranslationMemory> GetTranslationMemoryAsync(Guid tmId);

        /// <summary>
        /// Get a set of translation units from the given TM using a regular iterator.
        /// A regular iterator allows the retrieval of random slices of a TM to be retrieved randomly in any order.
        /// This is as opposed to a sequential iterator, which allows retrieval of all TUs while modifying them(possibly causing them to change order and therefore make other TUs not go through the iteration).
        /// </summary>
        /// <param name="tmId">Id of the translation memory.</param>
        /// <param name="sourceLanguage">Source language of the TM. This is a language code in BCP-47 format, for example "en-US".</param>
        /// <param name="targetLanguage">Target language of the TM. This is a language code in BCP-47 format, for example "en-US"</param>
        /// <param name="iterator">RestRegularIterator object that should describe the current position of the TM's regular iterator.</param>
        /// <returns>The list of translation units in the TM from the current position of the iterator.</returns>
        Task<RestRegularIteratorResult> GetTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestRegularIterator iterator);

        /// <summary>
        /// get a copy of translation units from the given translation memory.
        /// </summary>
        /// <remarks>This overload is deprecated. Please use the overload with less arguments and a RestRegularIterator object instead.</remarks>
        /// <param name="tmId">target translation memory object id</param>
        /// <param name="sourceLanguage">source language in the translation memory.</param>
        /// <param name="targetLanguage">target language in the translation memory.</param>
        /// <param name="startTuId">starting translation unit id in the translation memory requested.</param>
        /// <param name="count">count of the translation units requested.</param>
        /// <param name="filter">an optional filter expression</param>
        /// <returns>a list translation units in the translation memory object.</returns>
        [Obsolete("This method is deprecated. Please use GetTranslationUnitsAsync with RestRegularIterator instead.")]
        Task<Document> GetTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, int startTuId, int count, RestFilterExpression filter = null);

        /// <summary>
        /// retrieves the number of translation units in the given translation memory.
        /// </summary>
        /// <param name="tmId">target translation memory object id</param>
        /// <param name="sourceLanguage">source language of the translation memory.</param>
        /// <param name="targetLanguage">target language of the translation memory</param>
        /// <returns>count of the translation units</returns>
        Task<int> GetTuCountAsync(Guid tmId, string sourceLanguage, string targetLanguage);

        /// <summary>
        /// imports translation memory with specified filename in the given translation memory.
        /// </summary>
        /// <param name="tmId">accepts target translation memory object id</param>
        /// <param name="sourceLanguage">source language in the translation memory.</param>
        /// <param name="targetLanguage">target language in the translation memory.</param>
        /// <param name="file">local fully qualified path of the file to import translations to the translation memory object.</param>
        /// <param name="settings">import settings object</param>
        /// <returns>Background import task object.</returns>
        Task<TranslationMemoryImport> ImportTmAsync(Guid tmId, string sourceLanguage, string targetLanguage, string file, RestImportSettings settings);

        /// <summary>
        /// Performs a partial edit operation on a field template specified by the id in the supplied <see cref="RestFieldTemplate"/> object.
        /// </summary>
        /// <param name="fieldTemplate">The field template to patch.</param>
        Task<RestFieldTemplate> PatchFieldTemplateAsync(RestFieldTemplate fieldTemplate);

        /// <summary>
        /// Performs a partial edit operation on a Language Resource Template specified by the id in the supplied <see cref="RestLanguageResourceTemplate"/> object.
        /// </summary>
        /// <param name="template">The Language Resource Template to patch.</param>
        Task<RestLanguageResourceTemplate> PatchLanguageResourceTemplateAsync(RestLanguageResourceTemplate template);

        /// <summary>
        /// Runs the EditTranslationUnits method as an asynchronous background task, storing the request in the database as a background task.
        /// </summary>
        /// <param name="tmId">Id of the translation memory to be edited.</param>
        /// <param name="sourceLanguage">Source language of the translation units to to be edited. Note that the source language of a TU is always in the main culture of the language code given.</param>
        /// <param name="targetLanguage">Target language of the translation units to to be edited. If any target culture is accepted, '*' can be given. Note that the target language of a TU is always in the main culture of the language code given.</param>
        /// <param name="editTuRequest">Translation units filter and edit request.</param>
        /// <returns>Response containing the id of the background task.</returns>
        Task<ResponseEditTranslationUnits> QueueEditTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnitsWithFilter editTuRequest);

        /// <summary>
        /// Releases the cals.
        /// </summary>
        Task ReleaseCalAsync();
       
        /// <summary>
        /// Schedules a background task to re-compute the statistics for a given translation memory.
        /// </summary>
        /// <param name="tmId">Id of the translation memory to be edited.</param>
        /// <returns>ResponseReIndexTask containing properties of queued background indexing task.</returns>
        Task<ResponseRecomputeStatisticsTask> ScheduleRecomputeStatisticsAsync(Guid tmId);

        /// <summary>
        /// Schedules a background task to re-index a translation memory.
        /// </summary>
        /// <param name="tmId">Translation memory Id.</param>
        /// <returns>ResponseReIndexTask containing properties of queued background indexing task.</returns>
        Task<ResponseReIndexTask> ScheduleReindexTranslationMemoryAsync(Guid tmId);

        /// <summary>
        /// Segment and subsegment search that spans several TMs. It takes no tmId, so the TMs to
        /// search must be named inside the PostSegmentAndSubsegmentSearch body. It returns an array
        /// of LegacySegmentAndSubsegmentSearchResults, which is a different result type from the
        /// per-TM SubsegmentDocumentSearchAsync. Code that consumes one result type cannot be
        /// reused for the other.
        /// </summary>
        Task<LegacySegmentAndSubsegmentSearchResults[]> SegmentAndSubsegmentMultiTmSearchAsync(PostSegmentAndSubsegmentSearch search);

        /// <summary>
        /// Document context search.  Obtains search results based on document context and matching.
        /// Document context is an intermixing of translation units from the context document and different context documents from the TU being searched against.
        /// </summary>
        /// <param name="tmId">Id of the translation memory that will be updated.</param>
        /// <param name="search">Search parameters</param>
        /// <returns>search results of the translation memories for matching subsegments within matching translation units and their source and target subsegment fields and subsegment match contexts and related metadata.</returns>
        Task<RestSegmentAndSubsegmentSearchResults[]> SubsegmentDocumentSearchAsync(Guid tmId, RestSubsegmentDocumentSearch search);

        /// <summary>
        /// Direct segment context search.  Obtains search results based on segment context and matching on each languages' segments directly.
        /// </summary>
        /// <param name="tmId">Id of the translation memory that will be updated.</param>
        /// <param name="search">Search parameters</param>
        /// <returns>segment search results of the translation memories for matching subsegments within matching translation units and their source and target subsegment fields and subsegment match contexts and related metadata.</returns>
        Task<RestSubsegmentSearchResultsCollection[]> SubsegmentSegmentSearchAsync(Guid tmId, RestSubsegmentSearch search);

        /// <summary>
        /// Direct text context search.  Obtains search results based on text context and matching on each languages' source text directly.
        /// </summary>
        /// <param name="tmId">Id of the translation memory that will be updated.</param>
        /// <param name="sourceLanguage">Source language code of the translation unit languages. This is a language code in BCP-47 format, for example "en-US".</param>
        /// <param name="targetLanguage">Target language code of the translation unit languages. This is a language code in BCP-47 format, for example "en-US".</param>
        /// <param name="search">Search parameters</param>
        /// <returns>segment search results of the translation memories for matching subsegments within matching translation units and their source and target subsegment fields and subsegment match contexts and related metadata.</returns>
        Task<RestSearchResults> TextSearchAsync(Guid tmId, String sourceLanguage, String targetLanguage, RestTextSearch search);

        /// <summary>
        /// Updates the container.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <returns>The newly update container resource</returns>
        Task<RestContainer> UpdateContainerAsync(RestContainer container);

        /// <summary>
        /// updates a database server and is returned.
        /// </summary>
        /// <param name="databaseServer">A database server object used to create the database server resource.</param>
        /// <returns>The newly updated database server resource.</returns>
        Task<RestDatabaseServer> UpdateDatabaseServerAsync(RestDatabaseServer databaseServer);

        /// <summary>
        /// Updates a field that belongs to the given field template. Like AddFieldAsync, it takes
        /// the template id separately from the field and returns the RestField that the server
        /// sends back. Callers should keep the returned object rather than the one they sent.
        /// </summary>
        Task<RestField> UpdateFieldAsync(Guid fieldTemplateId, RestField field);
        /// <summary>
        /// Full update of a field template, returning the stored template. PatchFieldTemplateAsync
        /// is the partial-edit counterpart. Both take the template object alone, so the template id
        /// must be set inside that object.
        /// </summary>
        Task<RestFieldTemplate> UpdateFieldTemplateAsync(RestFieldTemplate fieldTemplate);

        /// <summary>
        /// updates  Language Resource and its updated object is returned.
        /// </summary>
        /// <param name="languageResourceTemplateId">The Id of the Language Resource Template the Language Resource belongs to.</param>
        /// <param name="languageResource">The Language Resource.</param>
        /// <returns>The newly updated Language Resource object</returns>
        Task<RestLanguageResource> UpdateLanguageResourceAsync(Guid languageResourceTemplateId, RestLanguageResource languageResource);

        /// <summary>
        /// Updates a Language Resource Template and returns the updated object
        /// </summary>
        /// <param name="template">The Language Resource Template to update.</param>
        /// <returns>The newly updated provider</returns>
        Task<RestLanguageResourceTemplate> UpdateLanguageResourceTemplateAsync(RestLanguageResourceTemplate template);

        /// <summary>
        /// updates a translation memory entry and updated translation memory is returned.
        /// </summary>
        /// <param name="tm">accepts translation memory to be updated.</param>
        /// <returns>Updated translation memory object</returns>
        Task<TranslationMemory> UpdateTranslationMemoryAsync(TranslationMemory tm);

        /// <summary>
        /// updates the translation memory unit using Id parameter.
        /// </summary>
        /// <param name="tmId">accepts target translation memory object id</param>
        /// <param name="update">accepts RestUpdateBcmTranslationUnitUsingId object</param>
        /// <returns>Updated list of import results.</returns>
        Task<List<RestImportResult>> UpdateTranslationUnitsAsync(Guid tmId, RestUpdateBcmTranslationUnitUsingId update);
    }
}
