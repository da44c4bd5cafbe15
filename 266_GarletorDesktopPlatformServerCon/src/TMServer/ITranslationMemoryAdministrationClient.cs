/*
 * Declares the operations a client uses to administer translation memory resources on a server. It
 * covers database servers, containers, translation memories and their translation units, field
 * group and language resource templates, imports, exports, licensing, scheduled work, permissions
 * and release. Most resource kinds can be fetched by an ItemIdentity, a Guid unique id or a path,
 * and creation calls also take a resource group path. Translation unit work is addressed by a
 * LanguageDirectionIdentity, and bulk reads, edits and deletes take an iterator by ref. Imports,
 * exports and scheduled operations are queued first and then looked up again by id or work item
 * Guid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;

// ReSharper disable once CheckNamespace
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer
{
	public interface ITranslationMemoryAdministrationClient
	{
		#region Database Server
		/// <summary>
		/// Creation takes the entity together with the resource group path that places it. The same
		/// pairing recurs for containers, translation memories and both template kinds.
		/// </summary>
		DatabaseServerEntity CreateDatabaseServer(DatabaseServerEntity databaseServer, string resourceGroupPath);

		DatabaseServerEntity[] GetDatabaseServers();

		/// <summary>
		/// The three getters reach the same kind of entity by ItemIdentity, by Guid unique id and
		/// by path. Containers and translation memories follow the same pattern.
		/// </summary>
		DatabaseServerEntity GetDatabaseServerById(ItemIdentity databaseServerId);

		DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId);

		DatabaseServerEntity GetDatabaseServerByPath(string path);

		DatabaseServerEntity UpdateDatabaseServer(DatabaseServerEntity databaseServer);

		/// <summary>
		/// Deletion takes only the identity, not the entity.
		/// </summary>
		void DeleteDatabaseServer(ItemIdentity databaseServer);
		#endregion

		#region Container
		ContainerEntity CreateContainer(ContainerEntity container, string resourceGroupPath);

		/// <summary>
		/// Containers can be listed for one database server or fetched across every server with
		/// GetContainers.
		/// </summary>
		ContainerEntity[] GetContainersByDatabaseServerId(ItemIdentity databaseServerId);

		ContainerEntity[] GetContainers();

		ContainerEntity GetContainerById(ItemIdentity containerId);

		ContainerEntity GetContainerByUniqueId(Guid containerId);

		ContainerEntity GetContainerByPath(string path);

		ContainerEntity UpdateContainer(ContainerEntity container);

		void DeleteContainer(ItemIdentity id);
		#endregion

		#region TranslationMemory
		/// <summary>
		/// This is the only paged listing here; the other list calls return plain arrays.
		/// </summary>
		PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(TranslationMemoryEntityQuery query);

		TranslationMemoryEntity[] GetTranslationMemories();

		/// <summary>
		/// Translation memory lookups take a relationships string array in addition to the key.
		/// </summary>
		TranslationMemoryEntity GetTranslationMemoryById(ItemIdentity id, string[] relationships);

		TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships);

		TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships);

		TranslationMemoryEntity CreateTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath);

		TranslationMemoryEntity UpdateTranslationMemory(TranslationMemoryEntity translationMemoryEntity);

		void DeleteTranslationMemory(ItemIdentity id);

		LanguageDirectionEntity[] GetLanguageDirectionsByTranslationMemoryId(ItemIdentity id, string[] relationships);

		/// <summary>
		/// Despite the singular name, this returns an array keyed by container identity.
		/// </summary>
		TranslationMemoryEntity[] GetTranslationMemoryByContainerId(ItemIdentity id);

		string[] GetTranslationMemoryNamesByContainerId(ItemIdentity id);
		#endregion

		#region LanguageDirection
		/// <summary>
		/// From here on, calls are keyed by LanguageDirectionIdentity rather than the memory's
		/// ItemIdentity. GetLanguageDirectionsByTranslationMemoryId is the shown route from a
		/// memory to its language directions.
		/// </summary>
		int DeleteAllTranslationUnits(LanguageDirectionIdentity languageDirectionId);

		bool DeleteTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId);

		int DeleteTranslationUnits(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken[] tuIds);

		/// <summary>
		/// The RegularIterator is passed by ref, so any change the implementation makes to it is
		/// visible to the caller once the call returns. The iterator-based edit, read and preview
		/// calls follow the same pattern.
		/// </summary>
		int DeleteTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator);

		int EditTranslationUnits(LanguageDirectionIdentity languageDirectionId, EditScript editScript, EditUpdateMode updateMode, PersistentObjectToken[] tuIds);

		int EditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator);

		/// <summary>
		/// Duplicate lookup uses its own DuplicateIterator type, also by ref, instead of
		/// RegularIterator.
		/// </summary>
		TranslationUnit[] GetDuplicateTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref DuplicateIterator iter);

		TranslationUnit GetTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId);

		TranslationUnit[] GetTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iter);

		int GetTuCount(LanguageDirectionIdentity languageDirectionId);

		TranslationUnit[] PreviewEditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, ref RegularIterator iterator);

		/// <summary>
		/// Masked variants take a bool array next to the item array and return an array of results.
		/// </summary>
		ImportResult[] UpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, bool[] mask);

		/// <summary>
		/// Alongside the units, add-or-update takes an int array of previous translation hashes and
		/// the ImportSettings.
		/// </summary>
		ImportResult[] AddOrUpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings);

		ImportResult[] AddOrUpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus,
		                                                 int[] previousTranslationHashes, ImportSettings settings, bool[] mask);

		ImportResult AddTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu, ImportSettings settings);

		ImportResult[] AddTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings);

		ImportResult[] AddTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings, bool[] mask);

		/// <summary>
		/// Search comes in several input forms: a Segment, a plain string, or a TranslationUnit.
		/// Each form has a single and an array variant, plus masked array variants for segments and
		/// units.
		/// </summary>
		SearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment segment);

		SearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment[] segments);

		SearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment[] segments, bool[] mask);

		SearchResults SearchText(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, String segment);

		SearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit tu);

		SearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit[] tus);

		SearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit[] tus, bool[] mask);
		
		ImportResult UpdateTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu);

		ImportResult[] UpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus);

		/// <summary>
		/// The single-unit form returns a bool, while the array form returns an int. The overwrite
		/// flag is passed through with the FieldValues.
		/// </summary>
		bool ApplyFieldsToTranslationUnit(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite, PersistentObjectToken tuId);

		int ApplyFieldsToTranslationUnits(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite, PersistentObjectToken[] tuIds);
		#endregion

		#region Fields
		FieldEntity[] GetFieldsByGroupId(Guid groupId);
		#endregion

		#region FieldGroupTemplate
		/// <summary>
		/// Field group templates are fetched by path or Guid, but deleted by ItemIdentity.
		/// </summary>
		FieldGroupTemplateEntity CreateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath);

		FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path);

		FieldGroupTemplateEntity[] GetFieldGroupTemplates();

		FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId);

		FieldGroupTemplateEntity UpdateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate);

		void DeleteFieldGroupTemplate(ItemIdentity id);
		#endregion

		#region LanguageResourceTemplate
		/// <summary>
		/// As with field group templates, language resource templates are deleted by ItemIdentity
		/// and fetched by Guid or path.
		/// </summary>
		void DeleteLanguageResourceTemplate(ItemIdentity id);

		LanguageResourceEntity[] GetLanguageResourcesByTemplateId(ItemIdentity id);

		LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId);

		LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path);

		LanguageResourceTemplateEntity CreateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath);

		LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity);

		LanguageResourceTemplateEntity[] GetLanguageResourceTemplates();
		#endregion

		#region Import
		/// <summary>
		/// Queuing an import takes the ImportEntity, a file name and a recomputeFuzzyIndex flag,
		/// and returns an ImportEntity. It can be fetched again by its ItemIdentity or by work item
		/// Guid.
		/// </summary>
		ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName, bool recomputeFuzzyIndex);

		ImportEntity GetTranslationMemoryImportById(ItemIdentity importId);

		ImportEntity GetTranslationMemoryImportByWorkItemUniqueId(Guid workItemId);
		#endregion

		#region Export
		/// <summary>
		/// Exports mirror imports. The export content itself is obtained separately as a Stream
		/// from GetTranslationMemoryExportDownloadStream.
		/// </summary>
		ExportEntity QueueTranslationMemoryExport(ExportEntity export);

		ExportEntity GetTranslationMemoryExportById(ItemIdentity exportId);

		ExportEntity GetTranslationMemoryExportByWorkItemUniqueId(Guid workItemId);

		Stream GetTranslationMemoryExportDownloadStream(ExportEntity export);
		#endregion

		#region Licence
		LicensingInformationEntity GetLicensingRestrictions();
		#endregion

		#region Schedule
		/// <summary>
		/// Recomputation of fuzzy index statistics is offered both as a direct void call taking the
		/// whole entity and as scheduled operations taking only an ItemIdentity.
		/// </summary>
		void RecomputeFuzzyIndexStatistics(TranslationMemoryEntity translationMemory);

		ScheduledOperationEntity ScheduleRecomputeStatistics(ItemIdentity translationMemoryId);

		ScheduledOperationEntity ScheduleReindexTranslationMemory(ItemIdentity translationMemoryId);

		/// <summary>
		/// Scheduled operations are looked up by work item Guid.
		/// </summary>
		ScheduledOperationEntity GetScheduledOperation(Guid workItemId);

		/// <summary>
		/// Unlike the other scheduling calls, this is keyed by LanguageDirectionIdentity and
		/// returns an int.
		/// </summary>
		int UpdateTranslationUnitCount(LanguageDirectionIdentity languageDirectionId);
		#endregion

		#region Security

		/// <summary>
		/// Permissions are queried with a plain string id rather than an ItemIdentity, and come
		/// back as a List of strings.
		/// </summary>
		List<string> GetResourcePermissions(string id, string[] permissionsToQuery);

		#endregion

		#region Release

		/// <summary>
		/// Release takes no arguments and returns nothing.
		/// </summary>
		void Release();

		#endregion
	}
}
