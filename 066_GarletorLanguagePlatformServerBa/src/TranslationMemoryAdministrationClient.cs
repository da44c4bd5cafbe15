using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Core.Api.DataAccess;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi.Client;
using FieldValues = Garletor.LanguagePlatform.TranslationMemory.FieldValues;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client
{
    /// <summary>
    /// Represents client object to communicate the RESTFul TM server
    /// </summary>
    public class TranslationMemoryAdministrationClient : IServerBasedTranslationMemoryClient, ITranslationMemoryAdministrationClientWithSubsegmentSupport, ITranslationMemoryAdministrationClientWithFeatureSupport, ITranslationMemoryAdministrationClient, ISupportRelease
    {
        /// <summary>
        /// Every operation is delegated to this proxy, which is set once in a constructor and never
        /// replaced, so the client's behaviour and capabilities are those of whatever proxy the
        /// factory returned.
        /// </summary>
        private readonly ITranslationMemoryAdministrationClient _proxy;

        /// <summary>
        /// With no arguments the factory picks the address and credentials, so this client depends
        /// on whatever defaults the factory applies.
        /// </summary>
        public TranslationMemoryAdministrationClient()
        {
            _proxy = TranslationMemoryAdminstrationClientFactory.Create();
        }

        /// <summary>
        /// Only the base address is chosen here; authentication is left to the factory.
        /// </summary>
        public TranslationMemoryAdministrationClient(string baseAddress)
        {
            _proxy = TranslationMemoryAdminstrationClientFactory.Create(baseAddress);
        }

        /// <summary>
        /// The version selects which REST client the factory builds, and with it which server
        /// features the other members report.
        /// </summary>
        public TranslationMemoryAdministrationClient(string baseAddress, string username, string password, RestClientVersion version)
        {
            _proxy = TranslationMemoryAdminstrationClientFactory.Create(baseAddress, username, password, version);
        }

        /// <summary>
        /// Same as the user name and password overload, but with an existing UserCredentials
        /// object.
        /// </summary>
        public TranslationMemoryAdministrationClient(string baseAddress, UserCredentials credentials, RestClientVersion version)
        {
            _proxy = TranslationMemoryAdminstrationClientFactory.Create(baseAddress, credentials, version);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationMemoryAdministrationClient" /> class.
        /// </summary>
        /// <param name="baseAddress">The base address of the endpoint ExternalAPIEndpoint (e.g. https://tmserver).
        /// It should not include the /externalapi part, just the bare endpoint. If null or empty, the
        /// identity server address will be used.</param>
        /// <param name="credentials">the user credentials to be used. If null, no authorization header
        /// is added to the HTTP request. If UserPasswordCredentials, they are used as is,
        /// if not UserPasswordCredentials, a TokenRequest is constructed from the IOAuthServiceClientConfiguration.</param>
        public TranslationMemoryAdministrationClient(
            string baseAddress,
            UserCredentials credentials)
        {
            // No version is passed, so the factory chooses the REST client version.
            _proxy = TranslationMemoryAdminstrationClientFactory.Create(baseAddress, credentials);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationMemoryAdministrationClient" /> class.
        /// </summary>
        /// <param name="baseAddress">The base address of the endpoint ExternalAPIEndpoint (e.g. https://tmserver).
        /// It should not include the /externalapi part, just the bare endpoint. If null or empty, the
        /// identity server address will be used.</param>
        /// <param name="credentials">the user credentials to be used. If null, no authorization header
        /// is added to the HTTP request. If UserPasswordCredentials, they are used as is,
        /// if not UserPasswordCredentials, a TokenRequest is constructed from the IOAuthServiceClientConfiguration.</param>
        /// <param name="useCompression">If true, adds the gzip header to all HTTP requests</param>
        public TranslationMemoryAdministrationClient(
            string baseAddress,
            UserCredentials credentials,
            bool useCompression)
        {
            // Compression applies to every request made through this client, because the single
            // proxy is created once with this setting.
            _proxy = TranslationMemoryAdminstrationClientFactory.Create(baseAddress, credentials, useCompression);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationMemoryAdministrationClient" /> class.
        /// </summary>
        /// <param name="identityCache">An identity cache to use.</param>		
        public TranslationMemoryAdministrationClient(IdentityInfoCache identityCache)
        {
            // The identity cache supplies the connection details; no address or credentials are
            // given here.
            _proxy = TranslationMemoryAdminstrationClientFactory.Create(identityCache);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationMemoryAdministrationClient" /> class.
        /// </summary>
        /// <param name="identityCache">An identity cache to use.</param>		
        /// <param name="baseAddress">The base address of the endpoint ExternalAPIEndpoint (e.g. https://tmserver).
        /// It should not include the /externalapi part, just the bare endpoint. If null or empty, the
        /// identity server address will be used.</param>		
        public TranslationMemoryAdministrationClient(IdentityInfoCache identityCache, string baseAddress)
        {
            // Passing null or empty for baseAddress makes the factory use the identity server
            // address, per the parameter notes above.
            _proxy = TranslationMemoryAdminstrationClientFactory.Create(identityCache, baseAddress);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationMemoryAdministrationClient" /> class.
        /// </summary>
        /// <param name="identityCache">An identity cache to use.</param>		
        /// <param name="baseAddress">The base address of the endpoint ExternalAPIEndpoint (e.g. https://tmserver).
        /// It should not include the /externalapi part, just the bare endpoint. If null or empty, the
        /// identity server address will be used.</param>		
        /// <param name="credentials">the user credentials to be used. If null, no authorization header
        /// is added to the HTTP request. If UserPasswordCredentials, they are used as is,
        /// if not UserPasswordCredentials, a TokenRequest is constructed from the IOAuthServiceClientConfiguration.</param>
        public TranslationMemoryAdministrationClient(
            IdentityInfoCache identityCache, string baseAddress,
            UserCredentials credentials)
        {
            // The identity cache, address and credentials are all handed to the factory in one
            // call; how they combine is decided there.
            _proxy = TranslationMemoryAdminstrationClientFactory.Create(identityCache, baseAddress, credentials);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslationMemoryAdministrationClient" /> class.
        /// </summary>
        /// <param name="identityCache">An identity cache to use.</param>		
        /// <param name="baseAddress">The base address of the endpoint ExternalAPIEndpoint (e.g. https://tmserver).
        /// It should not include the /externalapi part, just the bare endpoint. If null or empty, the
        /// identity server address will be used.</param>		
        /// <param name="credentials">the user credentials to be used. If null, no authorization header
        /// is added to the HTTP request. If UserPasswordCredentials, they are used as is,
        /// if not UserPasswordCredentials, a TokenRequest is constructed from the IOAuthServiceClientConfiguration.</param>
        /// <param name="useCompression">If true, adds the gzip header to all HTTP requests</param>
        public TranslationMemoryAdministrationClient(
            IdentityInfoCache identityCache, string baseAddress,
            UserCredentials credentials, bool useCompression)
        {
            // Widest overload: it adds the compression flag to the identity-cache form, fixed for
            // the lifetime of this client.
            _proxy = TranslationMemoryAdminstrationClientFactory.Create(identityCache, baseAddress, credentials, useCompression);
        }

        #region Database Server

        /// <summary>
        /// The resource group path places the new server in a group; the entity returned by the
        /// proxy carries the server-assigned values and should replace the one passed in.
        /// </summary>
        public DatabaseServerEntity CreateDatabaseServer(DatabaseServerEntity databaseServer, string resourceGroupPath)
        {
            return _proxy.CreateDatabaseServer(databaseServer, resourceGroupPath);
        }

        public DatabaseServerEntity[] GetDatabaseServers(string[] relationships)
        {
            return _proxy.GetDatabaseServers(relationships);
        }

        public DatabaseServerEntity GetDatabaseServerById(Identity databaseServerId, string[] relationships)
        {
            return _proxy.GetDatabaseServerById(databaseServerId, relationships);
        }

        public DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId, string[] relationships)
        {
            return _proxy.GetDatabaseServerByUniqueId(databaseServerId, relationships);
        }

        public DatabaseServerEntity GetDatabaseServerByPath(string path, string[] relationships)
        {
            return _proxy.GetDatabaseServerByPath(path, relationships);
        }

        public DatabaseServerEntity UpdateDatabaseServer(DatabaseServerEntity databaseServer)
        {
            return _proxy.UpdateDatabaseServer(databaseServer);
        }

        /// <summary>
        /// When deleteContainers is true, the containers on this server are deleted along with it.
        /// </summary>
        public void DeleteDatabaseServer(Identity databaseServer, bool deleteContainers)
        {
            _proxy.DeleteDatabaseServer(databaseServer, deleteContainers);
        }

        #endregion

        #region Container

        public ContainerEntity CreateContainer(ContainerEntity container, string resourceGroupPath)
        {
            return _proxy.CreateContainer(container, resourceGroupPath);
        }

        public ContainerEntity[] GetContainersByDatabaseServerId(Identity databaseServerId, string[] relationships)
        {
            return _proxy.GetContainersByDatabaseServerId(databaseServerId, relationships);
        }

        public ContainerEntity[] GetContainers(string[] relationships)
        {
            return _proxy.GetContainers(relationships);
        }

        public ContainerEntity GetContainerById(Identity containerId, string[] relationships)
        {
            return _proxy.GetContainerById(containerId, relationships);
        }

        public ContainerEntity GetContainerByUniqueId(Guid containerId, string[] relationships)
        {
            return _proxy.GetContainerByUniqueId(containerId, relationships);
        }

        public ContainerEntity GetContainerByPath(string path, string[] relationships)
        {
            return _proxy.GetContainerByPath(path, relationships);
        }

        public ContainerEntity UpdateContainer(ContainerEntity container)
        {
            return _proxy.UpdateContainer(container);
        }

        /// <summary>
        /// deleteContainerDatabase decides whether the container's database is dropped as well as
        /// the container entry.
        /// </summary>
        public void DeleteContainer(Identity id, bool deleteContainerDatabase)
        {
            _proxy.DeleteContainer(id, deleteContainerDatabase);
        }

        #endregion

        #region Translation Memory

        /// <summary>
        /// Get the filters to be applied when performing query of translation memories
        /// </summary>
        /// <returns>the available filters and values</returns>
        public TranslationMemoryEntityQueryFilters GetTranslationMemoriesQueryFilters()
        {
            return _proxy.GetTranslationMemoriesQueryFilters();
        }

        /// <summary>
        /// Paging comes from the query object; the result holds one page, not the whole set.
        /// </summary>
        public PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(TranslationMemoryEntityQuery query)
        {
            return _proxy.GetTranslationMemoriesByQuery(query);
        }

        public TranslationMemoryEntity[] GetTranslationMemories(string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            return _proxy.GetTranslationMemories(relationships, includeLanguageResourceData, includeScheduledOperations);
        }

        public TranslationMemoryEntity[] GetTranslationMemoriesByFieldGroupTemplateId(Identity fieldGroupTemplateId, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            return _proxy.GetTranslationMemoriesByFieldGroupTemplateId(fieldGroupTemplateId, relationships, includeLanguageResourceData, includeScheduledOperations);
        }

        public TranslationMemoryEntity[] GetTranslationMemoriesByLanguageResourceTemplateId(Identity languageResourceTemplateId, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            return _proxy.GetTranslationMemoriesByLanguageResourceTemplateId(languageResourceTemplateId, relationships, includeLanguageResourceData, includeScheduledOperations);
        }

        public TranslationMemoryEntity GetTranslationMemoryById(Identity id, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            return _proxy.GetTranslationMemoryById(id, relationships, includeLanguageResourceData, includeScheduledOperations);
        }

        public TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            return _proxy.GetTranslationMemoryByUniqueId(uniqueId, relationships, includeLanguageResourceData, includeScheduledOperations);
        }

        public TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            return _proxy.GetTranslationMemoryByPath(path, relationships, includeLanguageResourceData, includeScheduledOperations);
        }

        public TranslationMemoryEntity CreateTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath)
        {
            return _proxy.CreateTranslationMemory(translationMemoryEntity, resourceGroupPath);
        }

        public TranslationMemoryEntity UpdateTranslationMemory(TranslationMemoryEntity translationMemoryEntity)
        {
            return _proxy.UpdateTranslationMemory(translationMemoryEntity);
        }

        public void DeleteTranslationMemory(Identity id)
        {
            _proxy.DeleteTranslationMemory(id);
        }

        public LanguageDirectionEntity GetLanguageDirectionById(LanguageDirectionIdentity languageDirectionId, string[] relationships)
        {
            return _proxy.GetLanguageDirectionById(languageDirectionId, relationships);
        }

        public LanguageDirectionEntity[] GetLanguageDirectionsByTranslationMemoryId(Identity id, string[] relationships)
        {
            return _proxy.GetLanguageDirectionsByTranslationMemoryId(id, relationships);
        }

        public TranslationMemoryEntity[] GetTranslationMemoryByContainerId(Identity id, string[] relationships, bool includeLanguageResourceData, bool includeScheduledOperations)
        {
            return _proxy.GetTranslationMemoryByContainerId(id, relationships, includeLanguageResourceData, includeScheduledOperations);
        }

        /// <summary>
        /// Returns names only, which is cheaper than loading full entities when only the names are
        /// needed.
        /// </summary>
        public string[] GetTranslationMemoryNamesByContainerId(Identity id)
        {
            return _proxy.GetTranslationMemoryNamesByContainerId(id);
        }

        /// <summary>
        /// Deletes all translation units in the translation memory
        /// </summary> 
        /// <returns>The number of translation units deleted</returns>
        public int DeleteAllTranslationUnits(LanguageDirectionIdentity languageDirectionId)
        {
            // Removes every unit in this language direction only, not in the whole memory; the
            // count comes back from the proxy.
            return _proxy.DeleteAllTranslationUnits(languageDirectionId);
        }

        /// <summary>
        /// Deletes a translation unit from the translation memory.
        /// </summary>
        /// <param name="tuId">a PersistentObjectToken for the translation unit that was returned by the translation memory.</param>
        /// <returns>true if the translation unit was found and deleted, false if it was not found</returns>
        public bool DeleteTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
        {
            return _proxy.DeleteTranslationUnit(languageDirectionId, tuId);
        }

        /// <summary>
        /// Deletes a set of translation units from the translation memory.
        /// </summary>
        /// <param name="tuIds">An array of PersistentObjectTokens that represent the identifiers of the translation units to be deleted.</param>
        /// <returns>The number of translation units that were actually deleted</returns>
        public int DeleteTranslationUnits(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken[] tuIds)
        {
            return _proxy.DeleteTranslationUnits(languageDirectionId, tuIds);
        }

        /// <summary>
        /// Deletes a set of translation units from the translation memory.
        /// </summary>
        /// <param name="iterator">Used to iterate over the result set. Note that since this method is used to delete translation units,
        /// it only makes sense to iterate forwards.</param>
        /// <returns>The number of translation units that were actually deleted</returns>
        public int DeleteTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
        {
            // The iterator is passed by ref so the proxy can advance it; reuse the updated value
            // for the next batch.
            return _proxy.DeleteTranslationUnitsWithIterator(languageDirectionId, ref iterator);
        }

        /// <summary>
        /// Edits the translation unit with the specified identifier in the translation memory by applying the edit script to the
        /// source part of the translation unit.
        /// </summary>
        /// <param name="editScript">The script defining the changes to be made to the translation unit source content.</param>
        /// <param name="tuIds">identifiers of the translation unit to be edited</param>
        /// <param name="updateMode">controls the aspects of the translation unit that are being updated.</param>
        /// <returns>The number of translation units that were modified.</returns>
        public int EditTranslationUnits(LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditScript editScript, Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditUpdateMode updateMode, PersistentObjectToken[] tuIds)
        {
            return _proxy.EditTranslationUnits(languageDirectionId, editScript, updateMode, tuIds);
        }

        /// <summary>
        /// Edits the translation units in the translation memory by applying the edit script to the
        /// source part of the translation unit.
        /// </summary>
        /// <param name="iterator">a reference to a RegularIterator to determine the location in the query resultset</param>
        /// <param name="editScript">The script defining the changes to be made to the translation unit source content.</param>
        /// <param name="updateMode">controls the aspects of the translation unit that are being updated.</param>
        /// <returns>The number of translation units that were modified.</returns>
        /// <remarks>Calling this method will reset the iterator's Position field to Uninitialized.</remarks>
        public int EditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditScript editScript, Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditUpdateMode updateMode, ref RegularIterator iterator)
        {
            // After this call the iterator's Position is Uninitialized, so it cannot be used to
            // resume from where it stopped.
            return _proxy.EditTranslationUnitsWithIterator(languageDirectionId, editScript, updateMode, ref iterator);
        }

        /// <summary>
        /// Gets the next set of duplicate translation units according to a given DuplicateIterator object. Duplicates are
        /// translation units whose source segment and context match one or more existing translation units, and differ in the
        /// target segment. Ignored when "Search mode" is Exact contexts.
        /// </summary>
        /// <param name="iter">contains information about which range of sorted translation units to retrieve.
        /// The iterator is updated upon return of the method, so the next invocation of GetDuplicateTranslationUnits will fetch the next set of records.</param>
        /// <returns>the next set of records, or an empty array of translation units if the iterator has reached the end in its current direction.</returns>
        public TranslationUnit[] GetDuplicateTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref DuplicateIterator iter)
        {
            // The iterator is updated in place; an empty array marks the end in the current
            // direction.
            return _proxy.GetDuplicateTranslationUnits(languageDirectionId, ref iter);
        }

        /// <summary>
        /// Returns the translation unit with the given identifier.
        /// </summary>
        /// <param name="tuId">a PersistentObjectToken that uniquely identifies the translation unit.</param>
        /// <returns>A translation unit, or null if that TU could not be found.</returns>
        public TranslationUnit GetTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
        {
            return _proxy.GetTranslationUnit(languageDirectionId, tuId);
        }

        /// <summary>
        /// Retrieves a number of translation units according to the given criteria.
        /// </summary>
        /// <param name="iter">contains information about which range of sorted translation units to retrieve.
        /// The iterator is updated upon return of the method, so the next invocation of GetTranslationUnits will fetch the next set of records.</param>
        /// <returns>the next set of records, or an empty array of translation units if the iterator has reached the end in its current direction.</returns>
        public TranslationUnit[] GetTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iter)
        {
            // Loop until an empty array comes back, passing the same iterator each time so it
            // moves on to the next batch.
            return _proxy.GetTranslationUnits(languageDirectionId, ref iter);
        }

        /// <summary>
        /// Gets the number of translation units in the translation memory.
        /// </summary>
        /// <returns>The number of translation units</returns>
        public int GetTuCount(LanguageDirectionIdentity languageDirectionId)
        {
            return _proxy.GetTuCount(languageDirectionId);
        }

        /// <summary>
        /// Returns a preview for a set of translation units that would be edited by the given edit script, without actually changing them.
        /// </summary>
        /// <param name="iterator">a reference to a RegularIterator to determine the location in the query resultset</param>
        /// <param name="editScript">specifies the changes to be applied</param>
        /// <returns>the resulting preview</returns>
        /// <remarks>Calling this method will reset the iterator's Position field to Uninitialized.</remarks>
        public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, Garletor.LanguagePlatform.TranslationMemory.EditScripts.EditScript editScript, ref RegularIterator iterator)
        {
            // The iterator is reset as with the real edit; previewing changes nothing in the
            // memory.
            return _proxy.PreviewEditTranslationUnitsWithIterator(languageDirectionId, editScript, ref iterator);
        }

        /// <summary>
        /// Recomputes the search indexes for the specified translation units or optionally all translation units in the
        /// translation memory.
        /// </summary>
        /// <param name="iterator">a reference to a RegularIterator to determine the location in the query resultset</param>
        /// <returns>whether the operation was completed. If the optimization takes too long, it may not be allowed to run to completion,
        /// in which case the return value will be false.</returns>
        /// <remarks>Calling this method will reset the iterator's Position field to Uninitialized.</remarks>
        public bool ReindexTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
        {
            // A false result means the reindex was stopped before completion, not that it failed,
            // so it may need to be run again.
            return _proxy.ReindexTranslationUnits(languageDirectionId, ref iterator);
        }

        /// <summary>
        /// Update existing translation units v4.0 endpoint will handle both update and update masked
        /// </summary>
        /// <param name="tus">the translation units to be updated. If any translation unit has not been
        /// imported before, or if previousTranslationHashes are specified and don't match the ones in the translation
        /// memory, then an error is reported.</param>
        /// <param name="mask">an array that specifies per translation unit which fields will be updated. The number of elements in the array must be the number of fields, so 3 + the number of custom fields</param>
        /// <returns>the results per translation unit</returns>
        public ImportResult[] UpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, bool[] mask)
        {
            // The mask has one entry per field, 3 plus the number of custom fields; for example, 2
            // custom fields need a mask of length 5.
            return _proxy.UpdateTranslationUnitsMasked(languageDirectionId, tus, mask);
        }

        /// <summary>
        /// Updates an existing translation unit if it exists, otherwise adds it.
        /// </summary>
        /// <param name="tus">the translation units to be updated / added</param>
        /// <param name="previousTranslationHashes">if present, it's used for update operations</param>
        /// <param name="settings">the import settings</param>
        /// <returns>the results per translation unit</returns>
        public ImportResult[] AddOrUpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings)
        {
            // previousTranslationHashes are only used for units that already exist; new units are
            // added regardless.
            return _proxy.AddOrUpdateTranslationUnits(languageDirectionId, tus, previousTranslationHashes, settings);
        }

        /// <summary>
        /// Updates an existing translation unit if it exists, otherwise adds it.
        /// </summary>
        /// <param name="tus">the translation units to be updated / added</param>
        /// <param name="previousTranslationHashes">if present, it's used for update operations</param>
        /// <param name="settings">the import settings</param>
        /// <param name="mask">the update mask</param>
        /// <returns>the results per translation unit</returns>
        public ImportResult[] AddOrUpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
        {
            return _proxy.AddOrUpdateTranslationUnitsMasked(languageDirectionId, tus, previousTranslationHashes, settings, mask);
        }

        /// <summary>
        /// Adds a translation unit to the translation memory.
        /// </summary>
        /// <param name="tu">the translation unit to add</param>
        /// <param name="settings">controls how the translation unit is imported, see documentation of ImportSettings</param>
        /// <returns>information about the translation unit that was added.</returns>
        public ImportResult AddTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu, ImportSettings settings)
        {
            return _proxy.AddTranslationUnit(languageDirectionId, tu, settings);
        }

        /// <summary>
        /// Adds a set of translation units to the translation memory.
        /// </summary>
        /// <param name="tus">The set of translation units to add.</param>
        /// <param name="settings">controls how the translation unit is imported, see documentation of ImportSettings</param>
        /// <returns>information about the translation units that were added.</returns>
        public ImportResult[] AddTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings)
        {
            return _proxy.AddTranslationUnits(languageDirectionId, tus, settings);
        }

        /// <summary>
        /// Adds a set of translation units to the translation memory.
        /// </summary>
        /// <param name="tus">the set of translation units to add</param>
        /// <param name="settings">controls how the translation unit is imported, see documentation of ImportSettings</param>
        /// <param name="mask">controls which translation units are imported</param>
        /// <returns>information about the translation units that were added.</returns>
        public ImportResult[] AddTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings, bool[] mask)
        {
            return _proxy.AddTranslationUnitsMasked(languageDirectionId, tus, settings, mask);
        }

        /// <summary>
        /// Performs a 'Pseudo' translation for a segment using a predefined SearchSettings (mode) and Segment
        /// </summary>  
        /// <param name="settings">configurable search settings in the translation provider</param>
        /// <param name="segment">the segment to be translated</param>
        /// <returns>one search result</returns>
        public SearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Garletor.LanguagePlatform.Core.Segment segment)
        {
            return _proxy.SearchSegment(languageDirectionId, settings, segment);
        }

        /// <summary>
        /// Performs a 'Pseudo' translation for a set of segments using a predefined SearchSettings (mode) and Segments
        /// </summary>   
        /// <param name="settings">configurable search settings in the translation provider</param>
        /// <param name="segments">the segments to be translated</param>
        /// <returns>one search result for each segment</returns>
        public SearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Garletor.LanguagePlatform.Core.Segment[] segments)
        {
            return _proxy.SearchSegments(languageDirectionId, settings, segments);
        }

        /// <summary>
        /// Performs a 'Pseudo' translation for a set of segments using a predefined SearchSettings (mode) and Segments
        /// </summary>   
        /// <param name="settings">configurable search settings in the translation provider</param>
        /// <param name="segments">the segments to be translated</param>
        /// <param name="mask">Indicates which of the segments should be searched.</param>
        /// <returns>one search result for each segment</returns>
        public SearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Garletor.LanguagePlatform.Core.Segment[] segments, bool[] mask)
        {
            return _proxy.SearchSegmentsMasked(languageDirectionId, settings, segments, mask);
        }

        /// <summary>
        /// Performs a 'Pseudo' translation for a segment using a predefined SearchSettings (mode) and Segment
        /// </summary>  
        /// <param name="segment">the text to be searched</param>
        /// <returns>one search result</returns>
        public SearchResults SearchText(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, String segment)
        {
            return _proxy.SearchText(languageDirectionId, settings, segment);
        }

        /// <summary>
        /// Performs a 'Pseudo' translation for a segment using a predefined SearchSettings (mode) and Segment
        /// </summary>  
        /// <param name="tu">the translation unit to be searched</param>
        /// <returns>the translation unit source segment will be the input text for the search</returns>
        public SearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit tu)
        {
            return _proxy.SearchTranslationUnit(languageDirectionId, settings, tu);
        }

        /// <summary>
        /// Performs a 'Pseudo' translation for a segment using a predefined SearchSettings (mode) and Segment
        /// </summary>  
        /// <param name="tus">the translation units to be searched</param>
        /// <returns>the translation unit source segments will be the input texts for the search</returns>
        public SearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit[] tus)
        {
            return _proxy.SearchTranslationUnits(languageDirectionId, settings, tus);
        }

        /// <summary>
        /// Performs a 'Pseudo' translation for a segment using a predefined SearchSettings (mode) and Segment
        /// </summary>  
        /// <param name="tus">the translation units to be searched</param>
        /// <returns>the translation unit source segments will be the input texts for the search</returns>
        public SearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit[] tus, bool[] mask)
        {
            return _proxy.SearchTranslationUnitsMasked(languageDirectionId, settings, tus, mask);
        }

        #endregion

        #region Sub-segment support

        /// <summary>
        /// Gets a list of supported subsegment match types.
        /// Also returns applicable minimal and maximal values for all those
        /// match types, allowing the caller to build valid SubSegmentSearchSettings objects.
        /// The SubsegmentIgnores entry is not included; to discover which ignores
        /// are supported, use the method GetSupportedSubsegmentIgnores.
        /// </summary>
        /// <remarks>All possible subsegment match types are defined in the entity.</remarks>
        /// <returns>The list of supported match types</returns>
        public List<Garletor.LanguagePlatform.TranslationMemory.SubsegmentMatchType> SupportedSubsegmentMatchTypes(LanguageDirectionIdentity languageDirectionId)
        {
            // The proxy comes from the factory and need not implement the subsegment interface, so
            // it is type-tested on every call; when it does not, this returns null rather than
            // throwing, and callers must treat null as "not supported" rather than as an empty
            // list.
            if (_proxy is ITranslationMemoryAdministrationClientWithSubsegmentSupport proxy)
                return proxy.SupportedSubsegmentMatchTypes(languageDirectionId);

            return null;
        }

        #region subsegment search segment

        /// <summary>
        /// Interface for translation memory providers that support sub-segment search.
        /// </summary>
        /// <param name="languageDirectionId"></param>
        /// <param name="settings">The settings for the subsegment search.</param>
        /// <param name="segment">The segment to search for.</param>
        /// <returns>The results of the subsegment search operation.</returns>
        public SubsegmentSearchResultsCollection SubsegmentSearchSegment(LanguageDirectionIdentity languageDirectionId, SubsegmentSearchSettings settings, Garletor.LanguagePlatform.Core.Segment segment)
        {
            // Same capability test as the other subsegment members: a proxy without subsegment
            // support yields null, never an empty SubsegmentSearchResultsCollection, so callers
            // cannot tell "no matches" from "not supported" without a null check.
            if (_proxy is ITranslationMemoryAdministrationClientWithSubsegmentSupport proxy)
                return proxy.SubsegmentSearchSegment(languageDirectionId, settings, segment);

            return null;
        }

        /// <summary>
        /// Searches for subsegments in multiple segments using the progressive subsegments search algorithm.
        /// The search results are returned in the same order as the Segments array (segments must not be null).
        /// If no matches are found, the result object in the results array will be an empty SubSegmentSearchResultsCollection object.
        /// </summary>
        /// <param name="settings">The settings for the subsegment search.</param>
        /// <param name="segments">The segments to search for.</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>An array of search results, the same length as the input list of segments</returns>
        public SubsegmentSearchResultsCollection[] SubsegmentSearchSegments(LanguageDirectionIdentity languageDirectionId, SubsegmentSearchSettings settings, Garletor.LanguagePlatform.Core.Segment[] segments)
        {
            // When the proxy lacks subsegment support the whole array is null, not an array of
            // empty collections with one slot per segment, so code that indexes the result by
            // segment position must check for null first.
            if (_proxy is ITranslationMemoryAdministrationClientWithSubsegmentSupport proxy)
                return proxy.SubsegmentSearchSegments(languageDirectionId, settings, segments);

            return null;
        }

        #endregion

        #region search segment and sub segment search

        /// <summary>
        /// Searches the TM for a segment using the given segment and segment search settings, and if there are no
        /// sufficient results, also searches the TM for subsegment matches.
        /// The calling application can specify a condition in which subsegment searches are actually done.
        /// </summary>
        /// <param name="settings">The segment search settings</param>
        /// <param name="subsegmentSettings">The subsegment search settings.</param>
        /// <param name="condition">The conditions under which the subsegment search must be run.</param>
        /// <param name="segment">The Core.Segment object containing the segment to be looked up</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>The search results object</returns>
        public SegmentAndSubsegmentSearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition,
            Garletor.LanguagePlatform.Core.Segment segment)
        {
            // This overload has the same name as the plain SearchSegment but returns combined
            // results; without subsegment support it returns null instead of falling back to the
            // plain segment search.
            if (_proxy is ITranslationMemoryAdministrationClientWithSubsegmentSupport proxy)
                 return proxy.SearchSegment(languageDirectionId, settings, subsegmentSettings, condition, segment);

            return null;
        }

        /// <summary>
        /// Searches the TM for multiple segments using the given segments and segment search settings, and if there are no sufficient results,
        /// also searches the TM for subsegment matches.
        /// The calling application can specify a condition in which subsegment searches are actually done.
        /// </summary>
        /// <param name="settings">The search settings.</param>
        /// <param name="subsegmentSettings">The subsegment search settings.</param>
        /// <param name="condition">The condition under which to subsegment search to be run.</param>
        /// <param name="segments">The array containing the segments to be looked up</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>An array of search results objects, one for each input segment.</returns>
        public SegmentAndSubsegmentSearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition,
            Garletor.LanguagePlatform.Core.Segment[] segments)
        {
            // Returns null, not a shorter or empty array, when the proxy has no subsegment
            // support, so the "one result per segment" rule holds only when the proxy supports it.
            if (_proxy is ITranslationMemoryAdministrationClientWithSubsegmentSupport proxy)
                 return proxy.SearchSegments(languageDirectionId, settings, subsegmentSettings, condition, segments);

            return null;
        }

        /// <summary>
        /// Searches the TM for multiple segments using the progressive search algorithm, and if there are no
        /// sufficient results, also searches the TM for subsegment matches, while skipping segments that are not
        /// selected by the given mask.
        /// The calling application can specify a condition in which subsegment searches are actually done.
        /// </summary>
        /// <param name="settings">The search settings.</param>
        /// <param name="subsegmentSettings">The subsegment search settings.</param>
        /// <param name="condition">The condition under which subsegment searches must be run.</param>
        /// <param name="segments">The array containing the segments to be looked up</param>
        /// <param name="mask">Indicates which of the segments to process.
        /// Segments for which its mask value is false will not be searched.
        /// If mask is null, all segments are searched. If it is not null, it must have the same length as the
        /// segments array.</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>An array of search results objects, one for each input segment except those that are masked.</returns>
        public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(
            LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            SubsegmentSearchSettings subsegmentSettings,
            SubsegmentSearchCondition condition,
            Garletor.LanguagePlatform.Core.Segment[] segments, bool[] mask)
        {
            // The mask is passed through unchecked; any length check against segments is left to
            // the proxy. Without subsegment support the result is null.
            if (_proxy is ITranslationMemoryAdministrationClientWithSubsegmentSupport proxy)
                return proxy.SearchSegmentsMasked(languageDirectionId, settings, subsegmentSettings, condition, segments, mask);

            return null;
        }

        #endregion

        #region search translationunit and sub segment search

        /// <summary>
        /// Searches the TM for a transllation unit using the given translation unit and segment search settings, and if
        /// there are no sufficient results, also searches the TM for subsegment matches.
        /// The calling application can specify a condition in which subsegment searches are actually done.
        /// </summary>
        /// <param name="settings">The segment search settings</param>
        /// <param name="subsegmentSettings">The subsegment search settings.</param>
        /// <param name="condition">The conditions under which the subsegment search must be run.</param>
        /// <param name="translationUnit">The translation unit object containing the translation unit to be looked up</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>The search results object</returns>
        public SegmentAndSubsegmentSearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition,
            TranslationUnit translationUnit)
        {
            // Without subsegment support the result is null; the plain SearchTranslationUnit
            // overload is not tried instead.
            if (_proxy is ITranslationMemoryAdministrationClientWithSubsegmentSupport proxy)
                return proxy.SearchTranslationUnit(languageDirectionId, settings, subsegmentSettings, condition, translationUnit);

            return null;
        }

        /// <summary>
        /// Searches the TM for multiple segments using the given transllation units and segment search settings, and if there are no
        /// sufficient results, also searches the TM for subsegment matches.
        /// The calling application can specify a condition in which subsegment searches are actually done.
        /// </summary>
        /// <param name="settings">The search settings.</param>
        /// <param name="subsegmentSettings">The subsegment search settings.</param>
        /// <param name="condition">The condition under which subsegment search to be run.</param>
        /// <param name="translationUnits">The array containing the translation units to be looked up</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>An array of search results objects, one for each input segment.</returns>
        public SegmentAndSubsegmentSearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition,
            TranslationUnit[] translationUnits)
        {
            // Returns null when the proxy lacks subsegment support, so a caller pairing results
            // with translationUnits by index must check for null first.
            if (_proxy is ITranslationMemoryAdministrationClientWithSubsegmentSupport proxy)
                return proxy.SearchTranslationUnits(languageDirectionId, settings, subsegmentSettings, condition, translationUnits);

            return null;
        }

        /// <summary>
        /// Searches the TM for multiple translation units using the progressive search algorithm, and if there are no
        /// sufficient results, also searches the TM for subsegment matches, while skipping translation units that are not
        /// selected by the given mask.
        /// The calling application can specify a condition in which subsegment searches are actually done.
        /// </summary>
        /// <param name="settings">The search settings.</param>
        /// <param name="subsegmentSettings">The subsegment search settings.</param>
        /// <param name="condition">The condition under which subsegment searches must be run.</param>
        /// <param name="translationUnits">The array containing the translation units to be looked up</param>
        /// <param name="mask">Indicates which of the segments to process.
        /// Segments for which its mask value is false will not be searched.
        /// If mask is null, all segments are searched. If it is not null, it must have the same length as the
        /// segments array.</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>An array of search results objects, one for each input translation unit except those that are masked.</returns>
        public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(
            LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
            SubsegmentSearchSettings subsegmentSettings,
            SubsegmentSearchCondition condition,
            TranslationUnit[] translationUnits, bool[] mask)
        {
            // The mask goes to the proxy as given; without subsegment support the result is null.
            if (_proxy is ITranslationMemoryAdministrationClientWithSubsegmentSupport proxy)
                return proxy.SearchTranslationUnitsMasked(languageDirectionId, settings, subsegmentSettings, condition, translationUnits, mask);

            return null;
        }

        #endregion

        #endregion

        /// <summary>
        /// Updates an existing translation unit in the translation memory. If the TU with the specified
        /// PersistentObjectToken does not exist, an error is returned.
        /// If the previousTranslationHash property is specified, it is used to determine whether the
        /// translation fields will be updated. These fields (Target segment, last translation date, last translation type,
        /// translation origin) will only be updated if the translation hash in the TM matches the value of the previousTranslationHash property.
        /// </summary>
        /// <param name="tu">the translation unit</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>the result of the operation</returns>
        public ImportResult UpdateTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu)
        {
            return _proxy.UpdateTranslationUnit(languageDirectionId, tu);
        }

        /// <summary>
        /// Updates a set of existing translation units in the translation memory, all properties to be updated
        /// in the server database must exist or else an error is returned.
        /// </summary>
        /// <param name="tus">the translation units to be updated. If any translation unit has not been
        /// imported before, or if previousTranslationHashes are specified and don't match the ones in the translation
        /// memory, then an error is reported.</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>the results per translation unit</returns>
        public ImportResult[] UpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus)
        {
            return _proxy.UpdateTranslationUnits(languageDirectionId, tus);
        }

        /// <summary>
        /// Updates the context fields of a translation unit with the given id.
        /// </summary>
        /// <param name="tuId">the identifier of the translation unit</param>
        /// <param name="values">the field values to apply.</param>
        /// <param name="overwrite">if this is true, the system will overwrite previously existing field values. This should normally be false.</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>
        /// true if the operation succeeded, false if no translation unit was found with the given id (which may happen
        /// because the TU for the token has been deleted).
        /// </returns>
        public bool ApplyFieldsToTranslationUnit(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite, PersistentObjectToken tuId)
        {
            return _proxy.ApplyFieldsToTranslationUnit(languageDirectionId, values, overwrite, tuId);
        }

        /// <summary>
        /// Updates the fields of a set of translation units with a given set of identifiers.
        /// </summary>
        /// <param name="tuIds">the identifiers of the translation units</param>
        /// <param name="values">the field values to apply.</param>
        /// <param name="overwrite">if this is true, the translation memory will overwrite previously existing ield values. This should normally be false.</param>
        /// <param name="languageDirectionId"></param>
        /// <returns>the number of translation units that were actually modified.</returns>
        public int ApplyFieldsToTranslationUnits(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite, PersistentObjectToken[] tuIds)
        {
            return _proxy.ApplyFieldsToTranslationUnits(languageDirectionId, values, overwrite, tuIds);
        }

        #region Fields

        /// <summary>
        /// Gets the fields from the server
        /// </summary>
        /// <returns>The array of fields, can be null</returns>
        public FieldEntity[] GetFieldsByGroupId(Guid groupId)
        {
            return _proxy.GetFieldsByGroupId(groupId);
        }

        /// <summary>
        /// Gets the fields from the server
        /// </summary>
        /// <returns>The array of fields, can be null</returns>
        public FieldEntity[] GetFields()
        {
            return _proxy.GetFields();
        }

        /// <summary>
        /// Gets the pick list items from the server
        /// </summary>
        /// <returns>The array of pick list items, can be null</returns>
        public PicklistItemEntity[] GetPickListItems()
        {
            return _proxy.GetPickListItems();
        }

        #endregion

        #region Field Group Templates

        /// <summary>
        /// Creates a new field group template
        /// </summary>
        /// <param name="fieldGroupTemplate">the input template entity</param>
        /// <returns>the field group template after the operation</returns>
        public FieldGroupTemplateEntity CreateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath)
        {
            return _proxy.CreateFieldGroupTemplate(fieldGroupTemplate, resourceGroupPath);
        }

        /// <summary>
        /// Get the field group template with the given path
        /// </summary>
        /// <param name="path">the template's path</param>
        /// <param name="relationships">the relationships to get, valid options are FieldTemporarilyRemoved, Group, Field, PermittingFields, ResourceGroup</param>
        /// <returns>the field group template or null if not found</returns>
        public FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path, string[] relationships)
        {
            return _proxy.GetFieldGroupTemplateByPath(path, relationships);
        }

        /// <summary>
        /// Returns all field group templates
        /// </summary>
        /// <returns>array of entities</returns>
        public FieldGroupTemplateEntity[] GetFieldGroupTemplates(string[] relationships)
        {
            return _proxy.GetFieldGroupTemplates(relationships);
        }

        /// <summary>
        /// Returns the field group template with the given guid
        /// </summary>
        /// <param name="uniqueId">guid of entity</param>
        /// <param name="relationships">valid values are FieldTemporarilyRemoved, Group, Field, PermittingFields,ResourceGroup</param>
        /// <returns>field group template or null if not found</returns>
        public FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId, string[] relationships)
        {
            return _proxy.GetFieldGroupTemplateByUniqueId(uniqueId, relationships);
        }

        /// <summary>
        /// UpdateFieldGroupTemplate a fieldtemplate
        /// </summary>
        /// <param name="fieldGroupTemplate">an entity description</param>
        /// <returns>The updated resource</returns>
        public FieldGroupTemplateEntity UpdateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate)
        {
            return _proxy.UpdateFieldGroupTemplate(fieldGroupTemplate);
        }

        /// <summary>
        /// Delete a fieldgroup resource
        /// </summary>
        /// <param name="id">the resource id</param>
        public void DeleteFieldGroupTemplate(Identity id)
        {
            _proxy.DeleteFieldGroupTemplate(id);
        }

        #endregion

        #region Language resource templates

        /// <summary>
        /// Delete a language resource template
        /// </summary>
        /// <param name="id">the language resource template id</param>
        public void DeleteLanguageResourceTemplate(Identity id)
        {
            _proxy.DeleteLanguageResourceTemplate(id);
        }

        /// <summary>
        /// Get all language resource resources instances associated with the given id
        /// </summary>
        /// <param name="id">the language resource template id</param>
        /// <returns>array of respource instances or null if none found</returns>
        public LanguageResourceEntity[] GetLanguageResourcesByTemplateId(Identity id)
        {
            return _proxy.GetLanguageResourcesByTemplateId(id);
        }

        /// <summary>
        /// Get the language resource template with the given guid
        /// </summary>
        /// <param name="uniqueId">id of language resource template</param>
        /// <param name="relationships">the relationships to request, valid are ResourceGroup, FieldTemplate and Container.
        /// Leave null to use just the base definition</param>
        /// <param name="includeLanguageResourceData">if true, the instance content is returned else only the template definition</param>
        /// <returns>a language resource template or null if not found</returns>
        public LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId, string[] relationships, bool includeLanguageResourceData)
        {
            return _proxy.GetLanguageResourceTemplateByUniqueId(uniqueId, relationships, includeLanguageResourceData);
        }

        /// <summary>
        ///  Get the language resource template definition with the given path
        /// </summary>
        /// <param name="path">the template path</param>
        /// <param name="relationships">the relationships to request, valid are ResourceGroup, FieldTemplate and Container.
        /// Leave null to use just the base definition</param>
        /// <param name="includesLanguageResourceData">if true, the instance content is returned else only the template definition.
        /// Can return the entity with a 202 accepted response</param>
        /// <returns>a language resource template or null if not found</returns>
        public LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path, string[] relationships, bool includesLanguageResourceData)
        {
            return _proxy.GetLanguageResourceTemplateByPath(path, relationships, includesLanguageResourceData);
        }

        /// <summary>
        /// Gets all default language resources with the given culture
        /// </summary>
        /// <param name="cultureName">a culture such as fr-FR</param>
        /// <returns>a number of language resources or null if none found on the server</returns>
        public LanguageResourceEntity[] GetDefaultLanguageResources(string cultureName)
        {
            return _proxy.GetDefaultLanguageResources(cultureName);
        }

        /// <summary>
        /// Create a new language resource template
        /// </summary>
        /// <param name="languageResourceTemplateEntity">the language resource template to create</param>
        /// <param name="resourceGroupPath">the resource group path, can be null or empty</param>
        /// <returns>the newly created resource or null if it could not be created</returns>
        public LanguageResourceTemplateEntity CreateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath)
        {
            return _proxy.CreateLanguageResourceTemplate(languageResourceTemplateEntity, resourceGroupPath);
        }

        /// <summary>
        /// Update a language resource template
        /// </summary>
        /// <param name="languageResourceTemplateEntity">the language resource template to update</param>
        /// <returns>the updated language resource or null if it could not be updated </returns>
        public LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity)
        {
            return _proxy.UpdateLanguageResourceTemplate(languageResourceTemplateEntity);
        }

        /// <summary>
        /// Gets all language resource instances on the server
        /// </summary>
        /// <param name="relationships">the relationships to request, valid are ResourceGroup, FieldTemplate and Container.
        /// Leave null to use just the base definition</param>
        /// <param name="includesLanguageResourceData">if true, the instance content is returned else only the template definition</param>
        /// <returns>an array of language resource templates or null if none found</returns>
        public LanguageResourceTemplateEntity[] GetLanguageResourceTemplates(string[] relationships, bool includesLanguageResourceData)
        {
            return _proxy.GetLanguageResourceTemplates(relationships, includesLanguageResourceData);
        }

        #endregion

        #region Import

        /// <summary>
        /// Create a new TM Import definition without running it
        /// </summary>
        /// <param name="importInfo">the TM import</param>
        /// <returns>the TM import definition updated with the received values</returns>
        public ImportEntity CreateTranslationMemoryImport(ImportEntity importInfo)
        {
            return _proxy.CreateTranslationMemoryImport(importInfo);
        }

        /// <summary>
        /// Queues the translation memory import based on the provided instructions.
        /// </summary>
        /// <param name="importInfo">The description of the import.</param>
        /// <param name="importFileName">A fully-qualified path to a file that is in an
        /// accessible network location that the TM server can also access.
        /// Only valid if the IsRemote flag has not been set in the ImportSettings object.</param>
        /// <returns>An entity containing import status information</returns>
        public ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName)
        {
            // The file path must be readable by the server itself, not just by this client.
            return _proxy.QueueTranslationMemoryImport(importInfo, importFileName);
        }

		/// <summary>
		/// Queues the translation memory import based on the provided instructions
		/// that was created via CreateTranslationMemoryImport before (or null if first import)
		/// </summary>
		/// <param name="importInfo">The description of the import.</param>
		/// <param name="importFileName">A fully-qualified path to a file that is in an
		/// accessible network location that the TM server can also access.
		/// Only valid if the IsRemote flag has not been set in the ImportSettings object.</param>
		/// <param name="recomputeFuzzyIndex">if true, call RecomputeFuzzyIndex statistics service after operation has
		/// finished</param>
		/// <returns>An entity containing import status information</returns>
		public ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName, bool recomputeFuzzyIndex)
        {
            // Setting recomputeFuzzyIndex asks the server to recompute the fuzzy statistics after
            // the import, instead of calling RecomputeFuzzyIndexStatistics separately.
            return _proxy.QueueTranslationMemoryImport(importInfo, importFileName, recomputeFuzzyIndex);
        }

        /// <summary>
        /// Gets the import information
        /// </summary>
        /// <param name="importId">the TM import identifier</param>
        /// <returns>an ImportEntity object or null if not found</returns>
        public ImportEntity GetTranslationMemoryImportById(Identity importId)
        {
            return _proxy.GetTranslationMemoryImportById(importId);
        }

        /// <summary>
        /// Gets the import information
        /// </summary>
        /// <param name="workItemId">the work item identifier of the TM import</param>
        /// <returns>an ImportEntity object or null if not found</returns>
        public ImportEntity GetTranslationMemoryImportByWorkItemUniqueId(Guid workItemId)
        {
            return _proxy.GetTranslationMemoryImportByWorkItemUniqueId(workItemId);
        }

        #endregion

        #region Export

        public ExportEntity QueueTranslationMemoryExport(ExportEntity export)
        {
            return _proxy.QueueTranslationMemoryExport(export);
        }

        public ExportEntity GetTranslationMemoryExportById(Identity exportId)
        {
            return _proxy.GetTranslationMemoryExportById(exportId);
        }

        public ExportEntity GetTranslationMemoryExportByWorkItemUniqueId(Guid workItemId)
        {
            return _proxy.GetTranslationMemoryExportByWorkItemUniqueId(workItemId);
        }

        /// <summary>
        /// The caller owns the returned stream and must dispose it.
        /// </summary>
        public Stream GetTranslationMemoryExportDownloadStream(ExportEntity export)
        {
            return _proxy.GetTranslationMemoryExportDownloadStream(export);
        }

        #endregion

		#region System

		public void UpdateLicensingRestrictions(LicensingRestrictionsEntity entity)
		{
		}

		public LicensingRestrictionsEntity GetLicensingRestrictions()
		{
			return _proxy.GetLicensingRestrictions();
		}

		#endregion

		#region Misc. Operations

		/// <summary>
		/// Recomputes the fuzzy statistics for a complete Translation Memory.
		/// This is a relatively quick operation, takes at most a few seconds.
		/// Using this function ensures that statistics are recomputed
		/// without having to recompute them for a complete import (which can be very slow)
		/// </summary>
		/// <remarks>Using this operation assumes knowing that statistics will not change in a meaningful way since the last TM modification</remarks>
        /// <param name="translationMemoryId">the translation memory id</param>
        /// <returns>the operation result</returns>
        public RecomputeStatisticsResult RecomputeFuzzyIndexStatistics(Identity translationMemoryId)
        {
            // This runs synchronously; ScheduleRecomputeStatistics is the queued alternative.
            return _proxy.RecomputeFuzzyIndexStatistics(translationMemoryId);
        }

        /// <summary>
        /// Schedules a recomputation of the fuzzy indexes statistics for a translation memory
        /// </summary>
        /// <param name="translationMemoryId">the TM identifier</param>
        /// <returns>an description of the operation with ID and status</returns>
        public ScheduledOperationEntity ScheduleRecomputeStatistics(Identity translationMemoryId)
        {
            return _proxy.ScheduleRecomputeStatistics(translationMemoryId);
        }

        /// <summary>
        /// Synchronously reindex a TM to optimize memory and performance
        /// </summary>
        /// <param name="translationMemoryId"></param>
        public void ReindexTranslationMemory(Identity translationMemoryId)
        {
            // This blocks until the reindex is done; use ScheduleReindexTranslationMemory to queue
            // it instead.
            _proxy.ReindexTranslationMemory(translationMemoryId);
        }

        /// <summary>
        /// Schedules a re-index operation on a translation memory
        /// </summary>
        /// <param name="translationMemoryId">the TM identifier</param>
        /// <returns>an description of the operation with ID and status</returns>
        public ScheduledOperationEntity ScheduleReindexTranslationMemory(Identity translationMemoryId)
        {
            return _proxy.ScheduleReindexTranslationMemory(translationMemoryId);
        }

        /// <summary>
        /// Gets the scheduled operation metadata associated with the work item ID
        /// </summary>
        /// <param name="workItemId">the work item unique identifier</param>
        /// <returns>the TM operation entity</returns>
        public ScheduledOperationEntity GetScheduledOperation(Guid workItemId)
        {
            return _proxy.GetScheduledOperation(workItemId);
        }

        /// <summary>
        /// Deletes the work items given by their ids.
        /// </summary>
        /// <param name="workItemIds">the work item unique identifiers</param>
        public void DeleteTranslationWorkItemsByUniqueIds(Guid[] workItemIds)
        {
            _proxy.DeleteTranslationWorkItemsByUniqueIds(workItemIds);
        }

        /// <summary>
        /// Updates the translation unit count in the TM entity
        /// </summary>
        /// <param name="languageDirectionId">the language direction id</param>
        /// <returns>the updated count</returns>
        public int UpdateTranslationUnitCount(LanguageDirectionIdentity languageDirectionId)
        {
            // Asks the server to refresh the stored count and returns the new value; GetTuCount
            // only reads it.
            return _proxy.UpdateTranslationUnitCount(languageDirectionId);
        }

        #endregion

        #region ServerVersion

        /// <summary>
        /// Gets the TM Server version enumerator (unknown indicates that the version could not be detected)
        /// </summary>
        public TMServerVersion ServerVersion => _proxy.ServerVersion;

        #endregion

        #region Server Features

        /// <summary>
        /// Gets a value indicating if the client supports search with contains info in the TM Client
        /// <remarks>For TmServer versions from 2017+, new feature has been added to support search with contains operation.</remarks>
        /// </summary>
        public bool SupportsSearchForTranslationUnitUsingContainsOperator {
            get
            {
                // Feature flags are read only from proxies that implement the feature interface;
                // any other proxy reports false, so "unsupported" and "unknown" look the same to
                // callers.
                if (_proxy is ITranslationMemoryAdministrationClientWithFeatureSupport proxy)
                    return proxy.SupportsSearchForTranslationUnitUsingContainsOperator;

                return false;
            }
        }

        ///<summary>
        /// Gets a value indicating if the TMServer has support for TranslationMemoryLocationFeatures
        ///</summary>
        public bool SupportsTranslationMemoryLocation
        {
            get
            {
                // A proxy without the feature interface reports no location support, so callers
                // that branch on this take their fallback path.
                if (_proxy is ITranslationMemoryAdministrationClientWithFeatureSupport proxy)
                    return proxy.SupportsTranslationMemoryLocation;

                return false;
            }
        }

        ///<summary>
        /// Gets a value indicating if the TMServer has support for BatchDeleteTask
        ///</summary>
        public bool SupportsBatchDeleteTask
        {
            get
            {
                // Reported as false for any proxy that lacks the feature interface, even if the
                // server itself could run a batch delete.
                if (_proxy is ITranslationMemoryAdministrationClientWithFeatureSupport proxy)
                    return proxy.SupportsBatchDeleteTask;

                return false;
            }
        }

        public bool SupportsTranslationAndAnalysisService
        { 
            get
            {
                // Falls back to false in the same way as the other feature flags when the proxy
                // lacks the feature interface.
                if (_proxy is ITranslationMemoryAdministrationClientWithFeatureSupport proxy)
                    return proxy.SupportsTranslationAndAnalysisService;

                return false;
            }
        }

        /// <summary>
        /// Unlike the feature flags above, this and ServerVersion are read straight from the proxy
        /// with no capability test, because they belong to the base administration interface.
        /// </summary>
        public bool IsTMServer2014 => _proxy.IsTMServer2014;

        #endregion

        #region ISupportRelease

        public void Release()
        {
            // Release is forwarded only when the proxy implements ISupportRelease; for any other
            // proxy this is a no-op, so calling it is always allowed.
            if (_proxy is ISupportRelease proxy)
                proxy.Release();
        }

        #endregion
    }
}
