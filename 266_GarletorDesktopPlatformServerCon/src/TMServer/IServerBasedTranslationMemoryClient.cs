/*
 * Two contracts for working with a translation memory server. The first covers create, read,
 * update and delete for database servers, containers, translation memories, field group templates
 * and language resource templates, each looked up by Guid, ItemIdentity or path. It also covers
 * translation unit work addressed by LanguageDirectionIdentity, import and export, scheduled
 * operations and permission queries. The second builds the underlying ITmServiceClient from an
 * address, a client creator, settings and credentials.
 */
using System;
using System.IO;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using EditScripts = Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using SearchResults = Garletor.LanguagePlatform.TranslationMemory.SearchResults;
using SearchSettings = Garletor.LanguagePlatform.TranslationMemory.SearchSettings;
using TranslationUnit = Garletor.LanguagePlatform.TranslationMemory.TranslationUnit;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer
{
	public interface IServerBasedTranslationMemoryClient
	{
		/// <summary>
		/// Every Create method takes a resourceGroupPath beside the entity, while Update takes only
		/// the entity. Deletes take an ItemIdentity rather than the Guid used by the ByUniqueId
		/// getters.
		/// </summary>
		DatabaseServerEntity CreateDatabaseServer(DatabaseServerEntity databaseServer, string resourceGroupPath);
		DatabaseServerEntity[] GetDatabaseServers();
		DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId);
		DatabaseServerEntity GetDatabaseServerByPath(string path);
		DatabaseServerEntity UpdateDatabaseServer(DatabaseServerEntity databaseServer);
		void DeleteDatabaseServer(ItemIdentity databaseServer);

		ContainerEntity CreateContainer(ContainerEntity container, string resourceGroupPath);
		ContainerEntity[] GetContainersByDatabaseServerId(ItemIdentity databaseServerId);
		/// <summary>
		/// Unlike the array-returning getters around it, this returns IEnumerable, so callers get
		/// no Length or indexer and must materialize it to count or index.
		/// </summary>
		System.Collections.Generic.IEnumerable<ContainerEntity> GetContainers();
		ContainerEntity GetContainerByUniqueId(Guid containerId);
		ContainerEntity GetContainerByPath(string path);
		ContainerEntity UpdateContainer(ContainerEntity container);
		void DeleteContainer(ItemIdentity id);

		PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(TranslationMemoryEntityQuery query);
		TranslationMemoryEntity[] GetTranslationMemories();
		/// <summary>
		/// Each single-translation-memory getter takes the same string[] relationships beside its
		/// key, whether that key is an ItemIdentity, a Guid or a path.
		/// </summary>
		TranslationMemoryEntity GetTranslationMemoryById(ItemIdentity id, string[] relationships);
		TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships);
		TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships);
		TranslationMemoryEntity CreateTranslationMemory(
			TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath);
		TranslationMemoryEntity UpdateTranslationMemory(TranslationMemoryEntity translationMemoryEntity);
		void DeleteTranslationMemory(ItemIdentity id);
		TranslationMemoryEntity[] GetTranslationMemoryByContainerId(ItemIdentity id);
		string[] GetTranslationMemoryNamesByContainerId(ItemIdentity id);

		/// <summary>
		/// From here the translation unit operations address one LanguageDirectionIdentity rather
		/// than a whole translation memory. Single-unit deletes and field applications return bool,
		/// and their multi-unit forms return int.
		/// </summary>
		int DeleteAllTranslationUnits(
			LanguageDirectionIdentity languageDirectionId);
		bool DeleteTranslationUnit(
			LanguageDirectionIdentity languageDirectionId,
			PersistentObjectToken tuId);
		int DeleteTranslationUnits(
			LanguageDirectionIdentity languageDirectionId,
			PersistentObjectToken[] tuIds);
		/// <summary>
		/// Because the iterator is passed by ref, the implementation can assign a new iterator back
		/// into the caller's variable. After the call, that variable may no longer hold the
		/// iterator that was passed in.
		/// </summary>
		int DeleteTranslationUnitsWithIterator(
			LanguageDirectionIdentity languageDirectionId,
			ref RegularIterator iterator);
		/// <summary>
		/// Edits come in two forms: an explicit token array here and a ref iterator in the next
		/// method. Both take an EditUpdateMode, which the preview further down does not.
		/// </summary>
		int EditTranslationUnits(
			LanguageDirectionIdentity languageDirectionId,
			EditScripts.EditScript editScript,
			EditScripts.EditUpdateMode updateMode,
			PersistentObjectToken[] tuIds);
		int EditTranslationUnitsWithIterator(
			LanguageDirectionIdentity languageDirectionId,
			EditScripts.EditScript editScript,
			EditScripts.EditUpdateMode updateMode,
			ref RegularIterator iterator);
		TranslationUnit[] GetDuplicateTranslationUnits(
			LanguageDirectionIdentity languageDirectionId, 
			ref DuplicateIterator iter);
		TranslationUnit GetTranslationUnit(
			LanguageDirectionIdentity languageDirectionId, 
			PersistentObjectToken tuId);
		TranslationUnit[] GetTranslationUnits(
			LanguageDirectionIdentity languageDirectionId, 
			ref RegularIterator iter);
		int GetTuCount(
			LanguageDirectionIdentity languageDirectionId);
		/// <summary>
		/// Returns TranslationUnit objects instead of a count and takes no EditUpdateMode, unlike
		/// EditTranslationUnitsWithIterator.
		/// </summary>
		TranslationUnit[] PreviewEditTranslationUnitsWithIterator(
			LanguageDirectionIdentity languageDirectionId,
			EditScripts.EditScript editScript,
			ref RegularIterator iterator);
		ImportResult[] AddOrUpdateTranslationUnitsMasked(
			LanguageDirectionIdentity languageDirectionId,
			TranslationUnit[] tus,
			int[] previousTranslationHashes,
			ImportSettings settings,
			bool[] mask);
		ImportResult[] AddTranslationUnitsMasked(
			LanguageDirectionIdentity languageDirectionId,
			TranslationUnit[] tus,
			ImportSettings settings,
			bool[] mask);
		/// <summary>
		/// SearchSegmentsMasked is overloaded. This form returns SearchResults, while the form
		/// taking SubsegmentSearchSettings and a SubsegmentSearchCondition returns
		/// SegmentAndSubsegmentSearchResults.
		/// </summary>
		SearchResults[] SearchSegmentsMasked(
			LanguageDirectionIdentity languageDirectionId,
			SearchSettings settings,
			Segment[] segments,
			bool[] mask);
		SearchResults SearchText(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, string segment);
		SearchResults[] SearchTranslationUnitsMasked(
			LanguageDirectionIdentity languageDirectionId,
			SearchSettings settings,
			TranslationUnit[] tus,
			bool[] mask);
		ImportResult[] UpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus);
		bool ApplyFieldsToTranslationUnit(
			LanguageDirectionIdentity languageDirectionId,
			FieldValues values,
			bool overwrite,
			PersistentObjectToken tuId
			);
		int ApplyFieldsToTranslationUnits(
			LanguageDirectionIdentity languageDirectionId,
			FieldValues values,
			bool overwrite,
			PersistentObjectToken[] tuIds
			);
		FieldEntity[] GetFieldsByGroupId(Guid groupId);
		FieldGroupTemplateEntity CreateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath);

		FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path);
		FieldGroupTemplateEntity[] GetFieldGroupTemplates();
		FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId);
		FieldGroupTemplateEntity UpdateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate);
		void DeleteFieldGroupTemplate(ItemIdentity id);

		void DeleteLanguageResourceTemplate(ItemIdentity id);
		LanguageResourceEntity[] GetLanguageResourcesByTemplateId(ItemIdentity id);
		LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId);
		LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path);
			LanguageResourceTemplateEntity CreateLanguageResourceTemplate(
				LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath);
		LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(
			LanguageResourceTemplateEntity languageResourceTemplateEntity);
		LanguageResourceTemplateEntity[] GetLanguageResourceTemplates();
		
		/// <summary>
		/// Import and export are each split into a queue call that returns an entity and a get call
		/// that looks one up by Guid. Only the import also takes a file name and a
		/// recomputeFuzzyIndex flag.
		/// </summary>
		ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName, bool recomputeFuzzyIndex);
		ImportEntity GetTranslationMemoryImport(Guid importId);
		ExportEntity QueueTranslationMemoryExport(ExportEntity export);
		ExportEntity GetTranslationMemoryExport(Guid exportId);

		Stream GetTranslationMemoryExportDownloadStream(
			ExportEntity export);

		LicensingInformationEntity GetLicensingRestrictions();

		/// <summary>
		/// The fuzzy index recompute takes the whole entity and returns nothing. The Schedule
		/// methods instead take an ItemIdentity and return a ScheduledOperationEntity, and
		/// GetScheduledOperation looks one up by a Guid work item id.
		/// </summary>
		void RecomputeFuzzyIndexStatistics(
			TranslationMemoryEntity translationMemory);
		ScheduledOperationEntity ScheduleRecomputeStatistics(ItemIdentity translationMemoryId);
		ScheduledOperationEntity ScheduleReindexTranslationMemory(ItemIdentity translationMemoryId);
		ScheduledOperationEntity GetScheduledOperation(Guid workItemId);
		int UpdateTranslationUnitCount(
			LanguageDirectionIdentity languageDirectionId);
		/// <summary>
		/// Unlike the other lookups here, the id is a plain string, and the result is a List rather
		/// than an array.
		/// </summary>
		System.Collections.Generic.List<string> GetResourcePermissions(string id, string[] permissionsToQuery);
		void Release();

		SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(
			LanguageDirectionIdentity languageDirectionId,
			SearchSettings settings,
			SubsegmentSearchSettings subsegmentSettings,
			SubsegmentSearchCondition condition,
			Segment[] segments,
			bool[] mask);

		SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(
			LanguageDirectionIdentity languageDirectionId,
			SearchSettings settings,
			SubsegmentSearchSettings subsegmentSettings,
			SubsegmentSearchCondition condition,
			TranslationUnit[] translationUnits,
			bool[] mask);

		/// <summary>
		/// This overload spans several language directions at once, with an int penalty array
		/// beside them, and has no SubsegmentSearchCondition parameter.
		/// </summary>
		SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(
			LanguageDirectionIdentity[] languageDirectionIds,
			int[] providerPenalties,
			SearchSettings settings,
			SubsegmentSearchSettings subsegmentSettings,
			TranslationUnit[] translationUnits,
			bool[] mask);

		bool SupportsMultipleTmSearches { get; }
	}

	/// <summary>
	/// GetClientSettings returns a TmServiceClientSettings, the same type that CreateRestClient
	/// takes alongside the address, client creator and credentials.
	/// </summary>
	public interface ITmServiceRestClientCreator
	{
		ITmServiceClient CreateRestClient(string baseAddress, IClientCreator clientCreator, TmServiceClientSettings clientSettings, UserCredentials credentials);
		TmServiceClientSettings GetClientSettings();
	}
}
