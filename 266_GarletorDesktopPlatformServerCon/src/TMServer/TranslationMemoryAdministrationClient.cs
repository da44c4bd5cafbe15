/*
 * Exposes a server-based translation-memory administration API by forwarding each call, unchanged,
 * to one proxy object built by TranslationMemoryAdminstrationClientFactory from a base address
 * and, optionally, credentials and a server connection service. Arguments, return values, ref
 * iterators and exceptions pass straight between caller and proxy with no added step, so
 * everything beyond choosing the target happens behind the proxy. The proxy is created once in the
 * constructor and shared by every call for the life of the instance, and nothing else is stored.
 * Six search overloads cast the proxy to ITranslationMemoryAdministrationClient before calling, so
 * the proxy object must implement that interface as well. Release is forwarded like every other
 * member.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer
{
	/// <summary>
	/// Both interfaces are implemented by routing every member through the same field, so the
	/// object the factory returns decides what each call does. A change to what the factory builds
	/// changes the behavior of the whole class at once, with no per-method logic here to adjust.
	/// </summary>
	public class TranslationMemoryAdministrationClient : IServerBasedTranslationMemoryClient, ITranslationMemoryAdministrationClient
	{
		/// <summary>
		/// Assigned once in whichever constructor runs and never reassigned, being readonly. No
		/// null check is made on the factory result, so a null proxy would only show up as a
		/// NullReferenceException on the first member call, not during construction.
		/// </summary>
		private readonly IServerBasedTranslationMemoryClient _proxy;

		/// <summary>
		/// Only the address goes to the factory, with no credentials or connection service. Any
		/// authentication the resulting client performs is settled inside the factory, not here.
		/// </summary>
		public TranslationMemoryAdministrationClient(string baseAddress)
		{
			_proxy = TranslationMemoryAdminstrationClientFactory.Create(baseAddress);
		}

		/// <summary>
		/// Credentials and the connection service are handed to the factory together with the
		/// address, and this instance keeps no copy of them. Using different credentials therefore
		/// means building a new client.
		/// </summary>
		public TranslationMemoryAdministrationClient(string baseAddress, UserCredentials credentials, IServerConnectionService serverConnectionService)
		{
			_proxy = TranslationMemoryAdminstrationClientFactory.Create(baseAddress, credentials, serverConnectionService);
		}

		/// <summary>
		/// Database server, container, translation memory, field group template and language
		/// resource template members share one pattern. Create takes the entity plus a resource
		/// group path. Lookups come in ItemIdentity, Guid and path forms, though not every entity
		/// offers all three. Update returns the entity the proxy sends back. This wrapper writes
		/// nothing into the argument, so whatever holds of the returned object comes from the proxy
		/// alone.
		/// </summary>
		public DatabaseServerEntity CreateDatabaseServer(DatabaseServerEntity databaseServer, string resourceGroupPath)
		{
			return _proxy.CreateDatabaseServer(databaseServer, resourceGroupPath);
		}

		public DatabaseServerEntity[] GetDatabaseServers()
		{
			return _proxy.GetDatabaseServers();
		}

		public DatabaseServerEntity GetDatabaseServerById(ItemIdentity databaseServerId)
		{
			return _proxy.GetDatabaseServerById(databaseServerId);
		}

		public DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId)
		{
			return _proxy.GetDatabaseServerByUniqueId(databaseServerId);
		}

		public DatabaseServerEntity GetDatabaseServerByPath(string path)
		{
			return _proxy.GetDatabaseServerByPath(path);
		}

		public DatabaseServerEntity UpdateDatabaseServer(DatabaseServerEntity databaseServer)
		{
			return _proxy.UpdateDatabaseServer(databaseServer);
		}

		/// <summary>
		/// There is no return value to carry a result, so a failure the proxy reports can reach the
		/// caller only as an exception thrown through this method.
		/// </summary>
		public void DeleteDatabaseServer(ItemIdentity databaseServer)
		{
			_proxy.DeleteDatabaseServer(databaseServer);
		}

		public ContainerEntity CreateContainer(ContainerEntity container, string resourceGroupPath)
		{
			return _proxy.CreateContainer(container, resourceGroupPath);
		}

		/// <summary>
		/// The array comes back exactly as the proxy returns it. Whether an unknown id yields an
		/// empty array, null or an exception is not decided in this class.
		/// </summary>
		public ContainerEntity[] GetContainersByDatabaseServerId(ItemIdentity databaseServerId)
		{
			return _proxy.GetContainersByDatabaseServerId(databaseServerId);
		}

		public ContainerEntity[] GetContainers()
		{
			return _proxy.GetContainers();
		}

		public ContainerEntity GetContainerById(ItemIdentity containerId)
		{
			return _proxy.GetContainerById(containerId);
		}

		public ContainerEntity GetContainerByUniqueId(Guid containerId)
		{
			return _proxy.GetContainerByUniqueId(containerId);
		}

		public ContainerEntity GetContainerByPath(string path)
		{
			return _proxy.GetContainerByPath(path);
		}

		public ContainerEntity UpdateContainer(ContainerEntity container)
		{
			return _proxy.UpdateContainer(container);
		}

		public void DeleteContainer(ItemIdentity id)
		{
			_proxy.DeleteContainer(id);
		}

		/// <summary>
		/// Unlike GetTranslationMemories below, which returns a plain array, this returns the
		/// proxy's paged result object untouched. The query object is passed on without being read
		/// or altered here.
		/// </summary>
		public PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(TranslationMemoryEntityQuery query)
		{
			return _proxy.GetTranslationMemoriesByQuery(query);
		}

		public TranslationMemoryEntity[] GetTranslationMemories()
		{
			return _proxy.GetTranslationMemories();
		}

		/// <summary>
		/// The relationships array is forwarded as given, without copying, filtering or a null
		/// check. The same applies to the unique-id and path lookups and to the language direction
		/// lookup below.
		/// </summary>
		public TranslationMemoryEntity GetTranslationMemoryById(ItemIdentity id, string[] relationships)
		{
			return _proxy.GetTranslationMemoryById(id, relationships);
		}

		public TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships)
		{
			return _proxy.GetTranslationMemoryByUniqueId(uniqueId, relationships);
		}

		public TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships)
		{
			return _proxy.GetTranslationMemoryByPath(path, relationships);
		}

		public TranslationMemoryEntity CreateTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath)
		{
			return _proxy.CreateTranslationMemory(translationMemoryEntity, resourceGroupPath);
		}

		public TranslationMemoryEntity UpdateTranslationMemory(TranslationMemoryEntity translationMemoryEntity)
		{
			return _proxy.UpdateTranslationMemory(translationMemoryEntity);
		}

		public void DeleteTranslationMemory(ItemIdentity id)
		{
			_proxy.DeleteTranslationMemory(id);
		}

		public LanguageDirectionEntity[] GetLanguageDirectionsByTranslationMemoryId(ItemIdentity id, string[] relationships)
		{
			return _proxy.GetLanguageDirectionsByTranslationMemoryId(id, relationships);
		}

		public TranslationMemoryEntity[] GetTranslationMemoryByContainerId(ItemIdentity id)
		{
			return _proxy.GetTranslationMemoryByContainerId(id);
		}

		public string[] GetTranslationMemoryNamesByContainerId(ItemIdentity id)
		{
			return _proxy.GetTranslationMemoryNamesByContainerId(id);
		}

		/// <summary>
		/// The integer result comes straight from the proxy and is not interpreted here. The
		/// single-unit delete that follows returns a bool and the batch delete returns an int.
		/// </summary>
		public int DeleteAllTranslationUnits(LanguageDirectionIdentity languageDirectionId)
		{
			return _proxy.DeleteAllTranslationUnits(languageDirectionId);
		}

		public bool DeleteTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
		{
			return _proxy.DeleteTranslationUnit(languageDirectionId, tuId);
		}

		public int DeleteTranslationUnits(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken[] tuIds)
		{
			return _proxy.DeleteTranslationUnits(languageDirectionId, tuIds);
		}

		/// <summary>
		/// The iterator is a ref parameter both here and in the proxy call. Any change the proxy
		/// makes to the caller's iterator variable, including replacing it outright, is therefore
		/// visible to the caller after return. The same holds for every other ref iterator member
		/// below.
		/// </summary>
		public int DeleteTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
		{
			return _proxy.DeleteTranslationUnitsWithIterator(languageDirectionId, ref iterator);
		}

		/// <summary>
		/// The edit script, update mode and id array are forwarded unchanged. The iterator variant
		/// that follows differs only in selecting units through a ref RegularIterator instead of an
		/// explicit id array.
		/// </summary>
		public int EditTranslationUnits(LanguageDirectionIdentity languageDirectionId, EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] tuIds)
		{
			return _proxy.EditTranslationUnits(languageDirectionId, editScript, updateMode, tuIds);
		}

		public int EditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
		{
			return _proxy.EditTranslationUnitsWithIterator(languageDirectionId, editScript, updateMode, ref iterator);
		}

		/// <summary>
		/// Takes a DuplicateIterator, a different type from the RegularIterator used by the other
		/// iterator members, so the two cannot be swapped between calls.
		/// </summary>
		public TranslationUnit[] GetDuplicateTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref DuplicateIterator iter)
		{
			return _proxy.GetDuplicateTranslationUnits(languageDirectionId, ref iter);
		}

		public TranslationUnit GetTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
		{
			return _proxy.GetTranslationUnit(languageDirectionId, tuId);
		}

		public TranslationUnit[] GetTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iter)
		{
			return _proxy.GetTranslationUnits(languageDirectionId, ref iter);
		}

		public int GetTuCount(LanguageDirectionIdentity languageDirectionId)
		{
			return _proxy.GetTuCount(languageDirectionId);
		}

		/// <summary>
		/// Unlike the edit methods above, this takes no EditUpdateMode and returns
		/// TranslationUnit[] rather than an int. The iterator still travels by ref.
		/// </summary>
		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, ref RegularIterator iterator)
		{
			return _proxy.PreviewEditTranslationUnitsWithIterator(languageDirectionId, editScript, ref iterator);
		}

		/// <summary>
		/// The units and the mask are forwarded as two separate arrays. This wrapper neither
		/// compares their lengths nor filters the units by the mask, so any pairing of mask entries
		/// with units happens beyond this class. The same holds for every other masked member.
		/// </summary>
		public ImportResult[] UpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, bool[] mask)
		{
			return _proxy.UpdateTranslationUnitsMasked(languageDirectionId, tus, mask);
		}	

		/// <summary>
		/// The previous translation hashes travel alongside the units as a separate int array. No
		/// length check between the two is made here, and the import settings object is passed on
		/// as is.
		/// </summary>
		public ImportResult[] AddOrUpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings)
		{
			return _proxy.AddOrUpdateTranslationUnits(languageDirectionId, tus, previousTranslationHashes, settings);
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			return _proxy.AddOrUpdateTranslationUnitsMasked(languageDirectionId, tus, previousTranslationHashes, settings, mask);
		}

		/// <summary>
		/// The single-unit add returns one ImportResult. The array forms below return one
		/// ImportResult[] for the whole batch, again exactly as the proxy gives it.
		/// </summary>
		public ImportResult AddTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu, ImportSettings settings)
		{
			return _proxy.AddTranslationUnit(languageDirectionId, tu, settings);
		}

		public ImportResult[] AddTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings)
		{
			return _proxy.AddTranslationUnits(languageDirectionId, tus, settings);
		}

		public ImportResult[] AddTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings, bool[] mask)
		{
			return _proxy.AddTranslationUnitsMasked(languageDirectionId, tus, settings, mask);
		}

		/// <summary>
		/// The cast makes the call bind to the ITranslationMemoryAdministrationClient member with
		/// this signature. If the proxy object does not implement that interface, the cast throws
		/// InvalidCastException here on each call rather than at construction. The same applies to
		/// the five other cast search members.
		/// </summary>
		public SearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment segment)
		{
			return ((ITranslationMemoryAdministrationClient)_proxy).SearchSegment(languageDirectionId, settings, segment);
		}

		public SearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment[] segments)
		{
			return ((ITranslationMemoryAdministrationClient)_proxy).SearchSegments(languageDirectionId, settings, segments);
		}

		public SearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment[] segments, bool[] mask)
		{
			return ((ITranslationMemoryAdministrationClient)_proxy).SearchSegmentsMasked(languageDirectionId, settings, segments, mask);
		}

		/// <summary>
		/// Unlike the neighbouring segment and translation unit searches, this one is called on the
		/// proxy through its declared type with no cast.
		/// </summary>
		public SearchResults SearchText(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, string segment)
		{
			return _proxy.SearchText(languageDirectionId, settings, segment);
		}

		public SearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit tu)
		{
			return ((ITranslationMemoryAdministrationClient)_proxy).SearchTranslationUnit(languageDirectionId, settings, tu);
		}

		public SearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit[] tus)
		{
			return ((ITranslationMemoryAdministrationClient)_proxy).SearchTranslationUnits(languageDirectionId, settings, tus);
		}

		public SearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit[] tus, bool[] mask)
		{
			return ((ITranslationMemoryAdministrationClient)_proxy).SearchTranslationUnitsMasked(languageDirectionId, settings, tus, mask);
		}

		/// <summary>
		/// Subsegment searches take SubsegmentSearchSettings instead of SearchSettings and are
		/// called on the proxy without a cast.
		/// </summary>
		public SubsegmentSearchResultsCollection SubsegmentSearchSegment(LanguageDirectionIdentity languageDirectionId, SubsegmentSearchSettings settings, Segment segment)
		{
			return _proxy.SubsegmentSearchSegment(languageDirectionId, settings, segment);
		}

		public SubsegmentSearchResultsCollection[] SubsegmentSearchSegments(LanguageDirectionIdentity languageDirectionId, SubsegmentSearchSettings settings, Segment[] segments)
		{
			return _proxy.SubsegmentSearchSegments(languageDirectionId, settings, segments);
		}

		/// <summary>
		/// This five-argument SearchSegment shares its name with the three-argument one above. C#
		/// overload resolution picks between them by parameter list, and this form goes to the
		/// proxy without the interface cast.
		/// </summary>
		public SegmentAndSubsegmentSearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment segment)
		{
			return _proxy.SearchSegment(languageDirectionId, settings, subsegmentSettings, condition, segment);
		}

		public SegmentAndSubsegmentSearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment[] segments)
		{
			return _proxy.SearchSegments(languageDirectionId, settings, subsegmentSettings, condition, segments);
		}

		public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment[] segments, bool[] mask)
		{
			return _proxy.SearchSegmentsMasked(languageDirectionId, settings, subsegmentSettings, condition, segments, mask);
		}

		public SegmentAndSubsegmentSearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit translationUnit)
		{
			return _proxy.SearchTranslationUnit(languageDirectionId, settings, subsegmentSettings, condition, translationUnit);
		}

		public SegmentAndSubsegmentSearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] translationUnits)
		{
			return _proxy.SearchTranslationUnits(languageDirectionId, settings, subsegmentSettings, condition, translationUnits);
		}

		public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] translationUnits, bool[] mask)
		{
			return _proxy.SearchTranslationUnitsMasked(languageDirectionId, settings, subsegmentSettings, condition, translationUnits, mask);
		}

		/// <summary>
		/// Returns the proxy's ImportResult for the single unit. The array form below returns one
		/// ImportResult[] for all units passed.
		/// </summary>
		public ImportResult UpdateTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu)
		{
			return _proxy.UpdateTranslationUnit(languageDirectionId, tu);
		}

		public ImportResult[] UpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus)
		{
			return _proxy.UpdateTranslationUnits(languageDirectionId, tus);
		}

		/// <summary>
		/// The overwrite flag is forwarded untouched, and no field values are merged or compared in
		/// this class. The batch form returns an int where this form returns a bool.
		/// </summary>
		public bool ApplyFieldsToTranslationUnit(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite, PersistentObjectToken tuId)
		{
			return _proxy.ApplyFieldsToTranslationUnit(languageDirectionId, values,	overwrite, tuId);
		}

		public int ApplyFieldsToTranslationUnits(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite,	PersistentObjectToken[] tuIds)
		{
			return _proxy.ApplyFieldsToTranslationUnits(languageDirectionId, values, overwrite, tuIds);
		}

		/// <summary>
		/// Looks up fields by a Guid group id, while the template members below mix Guid, path and
		/// ItemIdentity lookups.
		/// </summary>
		public FieldEntity[] GetFieldsByGroupId(Guid groupId)
		{
			return _proxy.GetFieldsByGroupId(groupId);
		}

		public FieldGroupTemplateEntity CreateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath)
		{
			return _proxy.CreateFieldGroupTemplate(fieldGroupTemplate, resourceGroupPath);
		}

		public FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path)
		{
			return _proxy.GetFieldGroupTemplateByPath(path);
		}

		public FieldGroupTemplateEntity[] GetFieldGroupTemplates()
		{
			return _proxy.GetFieldGroupTemplates();
		}

		public FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId)
		{
			return _proxy.GetFieldGroupTemplateByUniqueId(uniqueId);
		}

		public FieldGroupTemplateEntity UpdateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate)
		{
			return _proxy.UpdateFieldGroupTemplate(fieldGroupTemplate);
		}

		public void DeleteFieldGroupTemplate(ItemIdentity id)
		{
			_proxy.DeleteFieldGroupTemplate(id);
		}

		public void DeleteLanguageResourceTemplate(ItemIdentity id)
		{
			_proxy.DeleteLanguageResourceTemplate(id);
		}

		public LanguageResourceEntity[] GetLanguageResourcesByTemplateId(ItemIdentity id)
		{
			return _proxy.GetLanguageResourcesByTemplateId(id);
		}

		public LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId)
		{
			return _proxy.GetLanguageResourceTemplateByUniqueId(uniqueId);
		}

		public LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path)
		{
			return _proxy.GetLanguageResourceTemplateByPath(path);
		}

		public LanguageResourceTemplateEntity CreateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath)
		{
			return _proxy.CreateLanguageResourceTemplate(languageResourceTemplateEntity, resourceGroupPath);
		}

		public LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity)
		{
			return _proxy.UpdateLanguageResourceTemplate(languageResourceTemplateEntity);
		}

		public LanguageResourceTemplateEntity[] GetLanguageResourceTemplates()
		{
			return _proxy.GetLanguageResourceTemplates();
		}

		/// <summary>
		/// The returned ImportEntity comes from the proxy, and this class keeps no record of queued
		/// imports. To query one again through the lookups below, the caller must hold on to the id
		/// or work item Guid it needs.
		/// </summary>
		public ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName, bool recomputeFuzzyIndex)
		{
			return _proxy.QueueTranslationMemoryImport(importInfo, importFileName, recomputeFuzzyIndex);
		}

		public ImportEntity GetTranslationMemoryImportById(ItemIdentity importId)
		{
			return _proxy.GetTranslationMemoryImportById(importId);
		}

		public ImportEntity GetTranslationMemoryImportByWorkItemUniqueId(Guid workItemId)
		{
			return _proxy.GetTranslationMemoryImportByWorkItemUniqueId(workItemId);
		}

		/// <summary>
		/// Export mirrors import: the entity is forwarded and the proxy's ExportEntity is returned,
		/// with no state kept here.
		/// </summary>
		public ExportEntity QueueTranslationMemoryExport(ExportEntity export)
		{
			return _proxy.QueueTranslationMemoryExport(export);
		}

		public ExportEntity GetTranslationMemoryExportById(ItemIdentity exportId)
		{
			return _proxy.GetTranslationMemoryExportById(exportId);
		}

		public ExportEntity GetTranslationMemoryExportByWorkItemUniqueId(Guid workItemId)
		{
			return _proxy.GetTranslationMemoryExportByWorkItemUniqueId(workItemId);
		}

		/// <summary>
		/// The stream is returned exactly as the proxy provides it. This wrapper neither reads nor
		/// disposes it, so disposing it is left to the caller.
		/// </summary>
		public Stream GetTranslationMemoryExportDownloadStream(ExportEntity export)
		{
			return _proxy.GetTranslationMemoryExportDownloadStream(export);
		}

		public LicensingInformationEntity GetLicensingRestrictions()
		{
			return _proxy.GetLicensingRestrictions();
		}

		/// <summary>
		/// This forwards a whole TranslationMemoryEntity and returns nothing. The two scheduling
		/// members below take only an ItemIdentity and return a ScheduledOperationEntity, which
		/// GetScheduledOperation looks up again by Guid.
		/// </summary>
		public void RecomputeFuzzyIndexStatistics(TranslationMemoryEntity translationMemory)
		{
			_proxy.RecomputeFuzzyIndexStatistics(translationMemory);
		}

		public ScheduledOperationEntity ScheduleRecomputeStatistics(ItemIdentity translationMemoryId)
		{
			return _proxy.ScheduleRecomputeStatistics(translationMemoryId);
		}

		public ScheduledOperationEntity ScheduleReindexTranslationMemory(ItemIdentity translationMemoryId)
		{
			return _proxy.ScheduleReindexTranslationMemory(translationMemoryId);
		}

		public ScheduledOperationEntity GetScheduledOperation(Guid workItemId)
		{
			return _proxy.GetScheduledOperation(workItemId);
		}

		public int UpdateTranslationUnitCount(LanguageDirectionIdentity languageDirectionId)
		{
			return _proxy.UpdateTranslationUnitCount(languageDirectionId);
		}

		/// <summary>
		/// The permission list is the proxy's List&lt;string&gt;, returned as is, and the id and
		/// query array are passed on unchecked.
		/// </summary>
		public List<string> GetResourcePermissions(string id, string[] permissionsToQuery)
		{
			return _proxy.GetResourcePermissions(id, permissionsToQuery);
		}

		/// <summary>
		/// Each of these capability properties reads the proxy on every access. Nothing is cached,
		/// so a value can differ between reads if the proxy's answer changes.
		/// </summary>
		public bool SupportsSearchForTranslationUnitUsingContainsOperator => _proxy.SupportsSearchForTranslationUnitUsingContainsOperator;

		public bool SupportsTranslationMemoryLocation => _proxy.SupportsTranslationMemoryLocation;

		public bool SupportsTranslationAndAnalysisService => _proxy.SupportsTranslationAndAnalysisService;

		/// <summary>
		/// Nothing in this class changes after Release, and no flag is set. What later calls on
		/// this instance do is left to the proxy.
		/// </summary>
		public void Release()
		{
			_proxy.Release();
		}
	}
}
