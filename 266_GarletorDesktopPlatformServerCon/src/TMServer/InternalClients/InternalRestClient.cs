/*
 * Implements the server translation memory client on top of a REST TM service client. Each public
 * method turns the caller's entities into REST request models and runs the async client call
 * through _joinableTaskFactory.Run, so it can return a plain result. It then converts the response
 * back through EntityConverters, LanguageResourceConverter or the BCM converter, often writing
 * server-assigned ids onto the entity it was given and returning that same instance. Lookups by
 * path first resolve the path to a resource id and then reuse the matching by-id method. Feature
 * gates read TmServiceVersion from _serverVersions and decide whether batch endpoints are used or
 * whether a search returns null without calling the server. Iterator-based methods take their
 * iterators by ref and write the server's positions and counters back, or set the iterator to null
 * when a batch task replaces paging.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters;
using GARLETOR.ApiClientSDK.GS.Helpers;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Models.TmService;
using Garletor.Platform.Interfaces.Threading;
using TranslationUnit = Garletor.LanguagePlatform.TranslationMemory.TranslationUnit;
using Segment = Garletor.LanguagePlatform.Core.Segment;
using SearchMode = Garletor.LanguagePlatform.TranslationMemory.SearchMode;
using TranslationMemory = GARLETOR.ApiClientSDK.GS.Models.TmService.TranslationMemory;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.InternalClients
{
	/// <summary>
	/// Client API based on the REST service
	/// </summary>
	internal class InternalRestClient : IServerBasedTranslationMemoryClient
	{
		/// <summary>
		/// Minimum TM service version for the queued filter-based edit in
		/// EditTranslationUnitsWithIterator. It is compared with System.Version rules, so a server
		/// reporting "2.24" has Build -1 and falls below it.
		/// </summary>
		private const string RequiredVersion_BatchEditTask = "2.24.7";
		/// <summary>
		/// Minimum TM service version read by SupportsMultipleTmSearches, which gates the multi-TM
		/// segment and subsegment search.
		/// </summary>
		private const string RequiredVersion_MultiTmLiteResponses = "3.1.46";

		/// <summary>
		/// The REST TM service client that the server operations in this class go through; its
		/// calls are made inside _joinableTaskFactory.Run lambdas so the interface methods can stay
		/// synchronous.
		/// </summary>
		protected ITmServiceClient _client;

		/// <summary>
		/// Converts translation units to and from the BCM Document form that the service sends and
		/// receives; it is used for adds, updates, searches and reads of translation units.
		/// </summary>
		protected IBcmToTransUnitConverter _bcmToTransUnitConverter;
		/// <summary>
		/// Runs the client's async calls to completion so the synchronous interface methods can
		/// hand back their results directly.
		/// </summary>
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly RestVersionInfo _serverVersions;

		#region Constructors

		/// <summary>
		/// Stores the collaborators as given, without validating them; the version info is only
		/// read later, each time a feature gate is checked.
		/// </summary>
		internal InternalRestClient(ITmServiceClient client, IBcmToTransUnitConverter bcmToTransUnitConverter, IJoinableTaskFactory joinableTaskFactory, RestVersionInfo serverVersions)
		{
			_client = client;
			_bcmToTransUnitConverter = bcmToTransUnitConverter;
			_joinableTaskFactory = joinableTaskFactory;
			_serverVersions = serverVersions;
		}

		#endregion

		#region Database Servers

		/// <summary>
		/// Create database server
		/// </summary>
		/// <param name="databaseServer"></param>
		/// <param name="resourceGroupPath"></param>
		/// <returns></returns>
		public DatabaseServerEntity CreateDatabaseServer(DatabaseServerEntity databaseServer, string resourceGroupPath)
		{
			// The owning organization id is looked up from the resource group path first and
			// becomes the new server's OwnerId; the same path is sent as its Location.
			string orgId = _joinableTaskFactory.Run(() => _client.GetOrganizationIdFromPathAsync(resourceGroupPath));

			var dbServer = new RestDatabaseServer
			{
				Name = databaseServer.Name,
				Description = databaseServer.Description,
				Host = databaseServer.ServerName,
				UserName = databaseServer.UserName,
				Password = databaseServer.Password,
				OwnerId = orgId,
				Location = resourceGroupPath
			};

			// The server assigns the id, which is written back onto the caller's entity as both
			// UniqueId and Id; that same instance is returned rather than an entity built from the
			// response.
			RestDatabaseServer resultDbServer = _joinableTaskFactory.Run(() => _client.CreateDatabaseServerAsync(dbServer));
			databaseServer.UniqueId = resultDbServer.DatabaseServerId;
			databaseServer.Id = new ItemIdentity(resultDbServer.DatabaseServerId);

			return databaseServer;
		}

		/// <summary>
		/// Get database servers
		/// </summary>
		public DatabaseServerEntity[] GetDatabaseServers()
		{
			// All database servers are fetched in one call and converted one by one in server
			// order; an empty list from the server yields an empty array.
			List<RestDatabaseServer> dbServers = _joinableTaskFactory.Run(() => _client.GetDatabaseServersAsync());
			var dbServerEntities = new List<DatabaseServerEntity>();
			dbServerEntities.AddRange(dbServers.Select(EntityConverters.BuildDatabaseServerEntity));

			return dbServerEntities.ToArray();
		}

		/// <summary>
		/// Retrieves database server by unique id
		/// </summary>
		/// <param name="databaseServerId"></param>
		/// <returns></returns>
		public DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId)
		{
			RestDatabaseServer dbServer = _joinableTaskFactory.Run(() => _client.GetDatabaseServerAsync(databaseServerId));
			return EntityConverters.BuildDatabaseServerEntity(dbServer);
		}


		/// <summary>
		/// Retrieves database server by its path
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public DatabaseServerEntity GetDatabaseServerByPath(string path)
		{
			// Path lookups take two round trips: the path is resolved to a resource id for the
			// "TMDBSERVER" type, then the server is fetched by that id. Guid.Parse throws
			// FormatException if the returned id is not a GUID.
			string resourceId = _joinableTaskFactory.Run(() => _client.GetResourceIdFromPathAsync(path, "TMDBSERVER"));
			return GetDatabaseServerByUniqueId(Guid.Parse(resourceId));
		}

		/// <summary>
		/// Update database server
		/// </summary>
		/// <param name="databaseServer"></param>
		/// <returns></returns>
		public DatabaseServerEntity UpdateDatabaseServer(DatabaseServerEntity databaseServer)
		{
			// UniqueId must have a value, because the cast to Guid throws on null; the owner is
			// the entity's ResourceGroupId as a string and the location is its
			// ParentResourceGroupPath.
			var dbServer = new RestDatabaseServer
			{
				Name = databaseServer.Name,
				OwnerId = databaseServer.ResourceGroupId.ToString(),
				DatabaseServerId = (Guid)databaseServer.UniqueId,
				Description = databaseServer.Description,
				Host = databaseServer.ServerName,
				UserName = databaseServer.UserName,
				Password = databaseServer.Password,
				Location = databaseServer.ParentResourceGroupPath
			};

			// Nothing is read back from this call: the entity passed in is returned exactly as it
			// came.
			_joinableTaskFactory.Run(() => _client.UpdateDatabaseServerAsync(dbServer));
			return databaseServer;
		}

		/// <summary>
		/// Delete database server
		/// </summary>
		/// <param name="databaseServer"></param>
		public void DeleteDatabaseServer(ItemIdentity databaseServer)
		{
			// ItemIdentity.Value is cast to Guid, so the identity must wrap a Guid or the cast
			// throws before any request is sent.
			_joinableTaskFactory.Run(() => _client.DeleteDatabaseServerAsync((Guid)databaseServer.Value));
		}

		#endregion

		#region Databases
		/// <summary>
		/// Create Container
		/// </summary>
		/// <param name="container"></param>
		/// <param name="resourceGroupPath"></param>
		/// <returns></returns>
		public ContainerEntity CreateContainer(ContainerEntity container, string resourceGroupPath)
		{
			// As with database servers, the owner organization comes from the path. The
			// container's database server is taken from the DatabaseServer reference's ForeignKey,
			// which must hold a Guid.
			string orgId = _joinableTaskFactory.Run(() => _client.GetOrganizationIdFromPathAsync(resourceGroupPath));

			var restContainer = new RestContainer
			{
				DisplayName = container.Name,
				DatabaseServerId = (Guid)container.DatabaseServer.ForeignKey.Value,
				DatabaseName = container.DatabaseName,
				OwnerId = orgId,
				Location = resourceGroupPath
			};

			RestContainer resultCont = _joinableTaskFactory.Run(() => _client.CreateContainerAsync(restContainer));

			container.UniqueId = resultCont.ContainerId;
			container.Id = new ItemIdentity(resultCont.ContainerId);

			// Location and owner are copied back from the response so the entity reflects where
			// the server placed it.
			container.ParentResourceGroupPath = resultCont.Location;
			// An empty or missing OwnerId maps to Guid.Empty instead of letting Guid.Parse throw
			// on it.
			container.ResourceGroupId = !string.IsNullOrEmpty(resultCont.OwnerId) ? Guid.Parse(resultCont.OwnerId) : Guid.Empty;

			return container;
		}

		/// <summary>
		/// Get Containers by Database Server Id
		/// </summary>
		/// <param name="databaseServerId"></param>
		/// <returns></returns>
		public ContainerEntity[] GetContainersByDatabaseServerId(ItemIdentity databaseServerId)
		{
			var listContainers = new List<ContainerEntity>();
			// There is no server-side filter here. All containers are fetched, and only those
			// whose DatabaseServerId, wrapped in an ItemIdentity, equals the requested identity
			// are kept. With none matching, the result is an empty array.
			List<RestContainer> restContainers = _joinableTaskFactory.Run(() => _client.GetContainersAsync());

			foreach (RestContainer restContainer in restContainers)
			{
				if (databaseServerId.Equals(new ItemIdentity((restContainer).DatabaseServerId)))
				{
					listContainers.Add(EntityConverters.BuildContainerEntity(restContainer));
				}
			}

			return listContainers.ToArray();
		}

		public IEnumerable<ContainerEntity> GetContainers()
		{
			var listContainers = new List<ContainerEntity>();
			List<RestContainer> restContainers = _joinableTaskFactory.Run(() => _client.GetContainersAsync());
			// Returns every container the service lists, converted in server order, as a list
			// rather than an array.
			listContainers.AddRange((restContainers).Select(EntityConverters.BuildContainerEntity));
			return listContainers;
		}

		/// <summary>
		/// Get Container by Unique Id
		/// </summary>
		/// <param name="containerId"></param>
		/// <returns></returns>
		public ContainerEntity GetContainerByUniqueId(Guid containerId)
		{
			RestContainer restCont = _joinableTaskFactory.Run(() => _client.GetContainerAsync(containerId));
			return EntityConverters.BuildContainerEntity(restCont);
		}

		/// <summary>
		/// Get Container by path
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public ContainerEntity GetContainerByPath(string path)
		{
			// Resolves the path with resource type "TMCONTAINER" and then fetches by id, the same
			// two-step lookup GetDatabaseServerByPath uses.
			string containerId = _joinableTaskFactory.Run(() => _client.GetResourceIdFromPathAsync(path, "TMCONTAINER"));
			return GetContainerByUniqueId(Guid.Parse(containerId));
		}

		/// <summary>
		/// Update Container
		/// </summary>
		/// <param name="container"></param>
		/// <returns></returns>
		public ContainerEntity UpdateContainer(ContainerEntity container)
		{
			// Unlike creation, no Location is set on this request. UniqueId and the database
			// server foreign key must both hold Guids, and the entity is returned unchanged after
			// the call.
			var restContainer = new RestContainer
			{
				ContainerId = (Guid)container.UniqueId,
				DisplayName = container.Name,
				DatabaseServerId = (Guid)container.DatabaseServer.ForeignKey.Value,
				DatabaseName = container.DatabaseName,
				OwnerId = container.ResourceGroupId.ToString()
			};

			_joinableTaskFactory.Run(() => _client.UpdateContainerAsync(restContainer));
			return container;
		}

		/// <summary>
		/// Delete Container
		/// </summary>
		/// <param name="id"></param>
		public void DeleteContainer(ItemIdentity id)
		{
			_joinableTaskFactory.Run(() => _client.DeleteContainerAsync((Guid)id.Value));
		}
		#endregion

		#region TranslationMemory
		/// <summary>
		/// Get Tms
		/// </summary>
		/// <param name="query"></param>
		/// <returns></returns>
		public PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(TranslationMemoryEntityQuery query)
		{
			var translationMemoryEntities = new List<TranslationMemoryEntity>();

			// Paging is passed straight through: query.Size becomes Top and query.Index becomes
			// Skip, so Index acts as an item offset. For example, Size 20 with Index 40 asks for
			// items 41 to 60.
			var tmQuery = new TranslationMemoryQuery
			{
				Top = query.Size,
				Skip = query.Index,
				IncludeProjectTms = query.IsProject,
				IncludeSubLocations = query.IncludeChildResourceGroups,
				Location = query.ResourceGroupPath
			};
			// Language filters are sent only when non-empty and are lowercased first. For example,
			// {"EN-US", "de-DE"} is sent as {"en-us", "de-de"}. The target codes below follow the
			// same rule.
			if (query.SourceLanguageCodes != null && query.SourceLanguageCodes.Any())
			{
				var sourceLangCodes = new List<string>();
				foreach (string sourceLanguageCode in query.SourceLanguageCodes)
				{
					sourceLangCodes.Add(sourceLanguageCode.ToLower());
				}
				
				tmQuery.SourceLanguageCodes = sourceLangCodes.ToArray();
			}
			if (query.TargetLanguageCodes != null && query.TargetLanguageCodes.Any())
			{
				var targetLangCodes = new List<string>();
				foreach (string targetLanguageCode in query.TargetLanguageCodes)
				{
					targetLangCodes.Add(targetLanguageCode.ToLower());
				}

				tmQuery.TargetLanguageCodes = targetLangCodes.ToArray();
			}

			RestPagedResponse<TranslationMemory> restPagedResponse = _joinableTaskFactory.Run(() => _client.GetTranslationMemoriesAsync(tmQuery));

			// Template references are built from ids only, so neither the field group template nor
			// the language resource template is loaded for list results.
			foreach (TranslationMemory restTranslationMemory in restPagedResponse.Items)
			{
				translationMemoryEntities.Add(EntityConverters.CreateTranslationMemoryEntity(restTranslationMemory, new ItemReference<LanguageResourceTemplateEntity>(restTranslationMemory.LanguageResourceTemplateId), new ItemReference<FieldGroupTemplateEntity>(restTranslationMemory.FieldTemplateId)));
			}

			// Index is always 0 whatever query.Index was. Size is how many items came back in this
			// page, and TotalEntities is the Count the server reports.
			return new PagedTranslationMemoryEntities
			{
				Index = 0,
				Size = translationMemoryEntities.Count,
				TotalEntities = restPagedResponse.Count,
				TranslationMemoryEntities = translationMemoryEntities
			};
		}

		/// <summary>
		/// Get all translation memories
		/// </summary>
		/// <returns></returns>
		public TranslationMemoryEntity[] GetTranslationMemories()
		{
			var translationMemoryEntities = new List<TranslationMemoryEntity>();
			// Unpaged variant: every TM the service returns is converted with id-only template
			// references, in server order.
			List<TranslationMemory> restTranslationMemories = _joinableTaskFactory.Run(() => _client.GetTranslationMemoriesAsync());

			foreach (TranslationMemory restTranslationMemory in restTranslationMemories)
			{
				translationMemoryEntities.Add(EntityConverters.CreateTranslationMemoryEntity(restTranslationMemory, new ItemReference<LanguageResourceTemplateEntity>(restTranslationMemory.LanguageResourceTemplateId), new ItemReference<FieldGroupTemplateEntity>(restTranslationMemory.FieldTemplateId)));
			}

			return translationMemoryEntities.ToArray();
		}

		/// <summary>
		/// Get a translation memory by Id
		/// </summary>
		/// <param name="id">The id of the TM</param>
		/// <param name="relationships">A collection of all the associations concerns</param>
		/// <returns>A translatioon memory entity if one is found, else null</returns>
		/// <remarks>Since the API is unable to perform eager loading, both Field group and Language resource template
		/// will be loaded by default. If there's an association in the array, then the actual entity will be loaded.</remarks>
		public TranslationMemoryEntity GetTranslationMemoryById(ItemIdentity id, string[] relationships)
		{
			// id.Value must be a Guid; the call is handed on to the unique-id lookup with the same
			// relationships array.
			return GetTranslationMemoryByUniqueId((Guid)id.Value, relationships);
		}

		/// <summary>
		/// Gets a translation memory entity by unique id
		/// </summary>
		/// <param name="uniqueId">The unique id of the TM</param>
		/// <param name="relationships">A collection of all the associations concerns</param>
		/// <returns>A translatioon memory entity if one is found, else null</returns>
		/// <remarks>Since the API is unable to perform eager loading, both Field group and Language resource template
		/// will be loaded by default. If there's an association in the array, then the actual entity will be loaded.</remarks>
		public TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships)
		{
			// One call fetches the TM. Each relationship named in the array costs one more call to
			// load that template in full; otherwise the reference carries only the template id.
			// relationships must not be null, because Contains is called on it.
			TranslationMemory restTranslationMemory = _joinableTaskFactory.Run(() => _client.GetTranslationMemoryAsync(uniqueId));
			ItemReference<FieldGroupTemplateEntity> fieldGroupTemplate = relationships.Contains("FieldGroupTemplate")
				? new ItemReference<FieldGroupTemplateEntity>(GetFieldGroupTemplateByUniqueId(restTranslationMemory.FieldTemplateId))
				: new ItemReference<FieldGroupTemplateEntity>(restTranslationMemory.FieldTemplateId);

			ItemReference<LanguageResourceTemplateEntity> languageResourceTemplate = relationships.Contains("LanguageResourceTemplate")
				? new ItemReference<LanguageResourceTemplateEntity>(GetLanguageResourceTemplateByUniqueId(restTranslationMemory.LanguageResourceTemplateId))
				: new ItemReference<LanguageResourceTemplateEntity>(restTranslationMemory.LanguageResourceTemplateId);

			// The converter receives the two template references in the order language resource
			// template, then field group template.
			return EntityConverters.CreateTranslationMemoryEntity(restTranslationMemory, languageResourceTemplate, fieldGroupTemplate);
		}

		/// <summary>
		/// Gets a translation memory entity by path
		/// </summary>
		/// <param name="path">The path of the TM</param>
		/// <param name="relationships">A collection of all the associations concerns</param>
		/// <returns>A translatioon memory entity if one is found, else null</returns>
		/// <remarks>Since the API is unable to perform eager loading, both Field group and Language resource template
		/// will be loaded by default. If there's an association in the array, then the actual entity will be loaded.</remarks>
		public TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships)
		{
			string tmId;

			// when updating the resource group path and then fetching a TM,
			// we get a 404 from the server because by the time the we try to get a TM,
			// the path is being updated on the server. We need to avoid throwing it
			// and create the waiting logic for 404, but we need to wait for backend
			// changes and to have sync mechanism in place but for now avoid throwing.
			try
			{
				// Any failure while resolving the path, not only a not-found, makes the method
				// return null. Failures while fetching the TM by id afterwards still propagate to
				// the caller.
				tmId = _joinableTaskFactory.Run(() => _client.GetResourceIdFromPathAsync(path, "TM"));
			}
			catch (Exception)
			{
				return null;
			}

			return GetTranslationMemoryByUniqueId(Guid.Parse(tmId), relationships);
		}

		/// <summary>
		/// Permission names are normalized through FormatPermission before the query, and the list
		/// the server sends back is returned as it is.
		/// </summary>
		public List<string> GetResourcePermissions(string id, string[] permissionsToQuery)
		{
			// Prefix each enum member with the entity type i.e. "Organization." + member.
			permissionsToQuery = permissionsToQuery.Select(p => FormatPermission(p)).ToArray();

			return _joinableTaskFactory.Run(() => _client.GetResourcePermissionsAsync(id, permissionsToQuery));
		}

		/// <summary>
		/// Create Translation Memory
		/// </summary>
		/// <param name="translationMemoryEntity"></param>
		/// <param name="resourceGroupPath"></param>
		/// <returns></returns>
		public TranslationMemoryEntity CreateTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath)
		{
			// The organization id is resolved first, before any template is saved or the TM
			// request is built.
			string orgId = _joinableTaskFactory.Run(() => _client.GetOrganizationIdFromPathAsync(resourceGroupPath));

			// Dirty templates are saved before the TM itself: a template without an Id is created
			// under the same resource group path, and one with an Id is updated. A template that
			// is not dirty is left alone.
			if (translationMemoryEntity.FieldGroupTemplate.Entity.IsDirty)
			{
				if (translationMemoryEntity.FieldGroupTemplate.Entity.Id == null)
				{
					CreateFieldGroupTemplate(translationMemoryEntity.FieldGroupTemplate.Entity, resourceGroupPath);
				}
				else
				{
					UpdateFieldGroupTemplate(translationMemoryEntity.FieldGroupTemplate.Entity);
				}
			}

			// The language resource template follows the same create-or-update rule as the field
			// group template above.
			if (translationMemoryEntity.LanguageResourceTemplate.Entity.IsDirty)
			{
				if (translationMemoryEntity.LanguageResourceTemplate.Entity.Id == null)
				{
					CreateLanguageResourceTemplate(translationMemoryEntity.LanguageResourceTemplate.Entity, resourceGroupPath);
				}
				else
				{
					UpdateLanguageResourceTemplate(translationMemoryEntity.LanguageResourceTemplate.Entity);
				}
			}

			// The TM request is built only after the template saves, from the entity's current
			// references, with the organization id as owner and the given path as location.
			var tm = ToRestTranslationMemory(translationMemoryEntity, orgId, resourceGroupPath);
			TranslationMemory resultTm = _joinableTaskFactory.Run(() => _client.CreateTranslationMemoryAsync(tm));

			// The creation date and the server-assigned id are copied onto the caller's entity,
			// which is then returned.
			translationMemoryEntity.CreationDate = resultTm.CreatedOn;
			translationMemoryEntity.Id = new ItemIdentity(resultTm.TranslationMemoryId);
			translationMemoryEntity.UniqueId = resultTm.TranslationMemoryId;

			return translationMemoryEntity;
		}

		/// <summary>
		/// Casts the nullable enum straight to the REST enum, so the two enums must share numeric
		/// values. A null argument throws InvalidOperationException from the nullable-to-value
		/// conversion.
		/// </summary>
		private RestTextContextMatchType GetRestTextContextMatchType(TextContextMatchType? type)
		{
			return (RestTextContextMatchType) type;
		}

		/// <summary>
		/// Uppercases, in the invariant culture, only the text before the first dot. For example,
		/// "organization.Read" becomes "ORGANIZATION.Read". With no dot, or a dot at index 0, the
		/// string is returned unchanged.
		/// </summary>
		private static string FormatPermission(string permission)
		{
			int index = permission.IndexOf(".", StringComparison.Ordinal);
			if (index > 0)
			{
				var prefix = permission.Substring(0, index).ToUpper(System.Globalization.CultureInfo.InvariantCulture);
				return prefix + permission.Substring(index);
			}

			return permission;
		}

		/// <summary>
		/// Builds the REST TM model used for both create and update. A missing UniqueId is sent as
		/// Guid.Empty, and the container and both template references must carry Guid foreign keys
		/// or the casts throw. FuzzyIndexes, Recognizers and WordCountFlags are sent as enum names
		/// via ToString, with WordCountFlags defaulting to BreakOnTag. Unset tuning values become
		/// 0. The IsProjectTm metadata item is sent only when IsProjectTranslationMemory is true;
		/// otherwise Metadata is null.
		/// </summary>
		internal TranslationMemory ToRestTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string orgId, string resourceGroupPath)
		{
			return new TranslationMemory
			             	{
			             		TranslationMemoryId = translationMemoryEntity.UniqueId.GetValueOrDefault(),
			             		Name = translationMemoryEntity.Name,
			             		Description = translationMemoryEntity.Description,
			             		Location = resourceGroupPath,
			             		Copyright = translationMemoryEntity.Copyright,
			             		LanguageDirections = translationMemoryEntity.LanguageDirections.Select(ld => new RestLanguageDirection { Source = ld.SourceCultureName, Target = ld.TargetCultureName }).ToList(),
			             		FuzzyIndexes = translationMemoryEntity.FuzzyIndexes.ToString(),
								 Recognizers = translationMemoryEntity.Recognizers.ToString(),
			             		WordCountFlags = (translationMemoryEntity.WordCountFlags ?? WordCountFlags.BreakOnTag).ToString(),
			             		// the only supported option for this on REST, according to TMS
			             		TokenizerFlags = TokenizerFlags.DefaultFlags.ToString(),
			             		OwnerId = orgId,
			             		ContainerId = (Guid) translationMemoryEntity.Container.ForeignKey.Value,
			             		FieldTemplateId = (Guid) translationMemoryEntity.FieldGroupTemplate.ForeignKey.Value,
			             		LanguageResourceTemplateId = (Guid) translationMemoryEntity.LanguageResourceTemplate.ForeignKey.Value,
			             		TextContextMatchType = GetRestTextContextMatchType(translationMemoryEntity.TextContextMatchType),
			             		FuzzyIndexTuningSettings = new RestFuzzyIndexTuningSettings
			             		                           	{
			             		                           		MinScoreIncrease = translationMemoryEntity.MinScoreIncrease.GetValueOrDefault(),
			             		                           		MinSearchVectorLengthSourceCharIndex = translationMemoryEntity.MinSearchVectorLengthSourceCharIndex.GetValueOrDefault(),
			             		                           		MinSearchVectorLengthSourceWordIndex = translationMemoryEntity.MinSearchVectorLengthSourceWordIndex.GetValueOrDefault(),
			             		                           		MinSearchVectorLengthTargetCharIndex = translationMemoryEntity.MinSearchVectorLengthTargetCharIndex.GetValueOrDefault(),
			             		                           		MinSearchVectorLengthTargetWordIndex = translationMemoryEntity.MinSearchVectorLengthTargetWordIndex.GetValueOrDefault()
			             		                           	},
			             		Metadata = translationMemoryEntity.IsProjectTranslationMemory == true
			             		           	? new List<RestMetadataItem> { new RestMetadataItem { Key = "IsProjectTm", Value = true } }
			             		           	: null
			             	};
		}

		/// <summary>
		/// Update Translation Memory
		/// </summary>
		/// <param name="translationMemoryEntity"></param>
		/// <returns></returns>
		public TranslationMemoryEntity UpdateTranslationMemory(TranslationMemoryEntity translationMemoryEntity)
		{
			// Same template-first sequence as CreateTranslationMemory, but new templates are
			// created under the TM's ParentResourceGroupPath instead of a path argument.
			if (translationMemoryEntity.FieldGroupTemplate.Entity.IsDirty)
			{
				if (translationMemoryEntity.FieldGroupTemplate.Entity.Id == null)
				{
					CreateFieldGroupTemplate(translationMemoryEntity.FieldGroupTemplate.Entity, translationMemoryEntity.ParentResourceGroupPath);
				}
				else
				{
					UpdateFieldGroupTemplate(translationMemoryEntity.FieldGroupTemplate.Entity);
				}
			}

			if (translationMemoryEntity.LanguageResourceTemplate.Entity.IsDirty)
			{
				if (translationMemoryEntity.LanguageResourceTemplate.Entity.Id == null)
				{
					CreateLanguageResourceTemplate(translationMemoryEntity.LanguageResourceTemplate.Entity, translationMemoryEntity.ParentResourceGroupPath);
				}
				else
				{
					UpdateLanguageResourceTemplate(translationMemoryEntity.LanguageResourceTemplate.Entity);
				}
			}

			// The owner is the entity's ResourceGroupId as a string. The entity passed in is
			// returned as it is after the update call.
			var tm = ToRestTranslationMemory(translationMemoryEntity, translationMemoryEntity.ResourceGroupId.ToString(), translationMemoryEntity.ParentResourceGroupPath);
			TranslationMemory resultTm =_joinableTaskFactory.Run(() => _client.UpdateTranslationMemoryAsync(tm));

			return translationMemoryEntity;
		}

		/// <summary>
		/// Delete Translation Memory
		/// </summary>
		/// <param name="id"></param>
		public void DeleteTranslationMemory(ItemIdentity id)
		{
			_joinableTaskFactory.Run(() => _client.DeleteTranslationMemoryAsync((Guid)id.Value));
		}

		/// <summary>
		/// Retrieves a collection of Translation memories by container id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public TranslationMemoryEntity[] GetTranslationMemoryByContainerId(ItemIdentity id)
		{
			// Each TM in the container is converted with id-only template references, as in
			// GetTranslationMemories.
			var tmList = _joinableTaskFactory.Run(() => _client.GetTranslationMemoriesByContainerIdAsync((Guid)id.Value));
			return tmList.Select(t => EntityConverters.CreateTranslationMemoryEntity(t, new ItemReference<LanguageResourceTemplateEntity>(t.LanguageResourceTemplateId), new ItemReference<FieldGroupTemplateEntity>(t.FieldTemplateId))).ToArray();
		}

		/// <summary>
		/// Retrieves a collection of translation memory names by container id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public string[] GetTranslationMemoryNamesByContainerId(ItemIdentity id)
		{
			// Fetches the full TM list for the container and keeps only the names, in server
			// order.
			var restTm = _joinableTaskFactory.Run(() => _client.GetTranslationMemoriesByContainerIdAsync((Guid)id.Value));
			return restTm.Select(t => t.Name).ToArray();
		}

		#endregion

		#region Other
		/// <summary>
		/// Delete All Translation Units
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <returns></returns>
		public int DeleteAllTranslationUnits(LanguageDirectionIdentity languageDirectionId)
		{
			// The whole language direction is cleared by asking for the range that starts at 0
			// with count int.MaxValue; the count the server reports is returned.
			return _joinableTaskFactory.Run(() => _client.DeleteTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, 0, int.MaxValue));
		}

		/// <summary>
		/// Delete Translation Unit
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="tuId"></param>
		/// <returns></returns>
		public bool DeleteTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
		{
			// A single-id delete counts as a success only when the server reports exactly one
			// removed unit; a count of 0 gives false.
			int count = _joinableTaskFactory.Run(() => _client.DeleteTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, new[]{ tuId.Id }));
			return count == 1;
		}

		/// <summary>
		/// Delete Translation Units
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="tuIds"></param>
		/// <returns></returns>
		public int DeleteTranslationUnits(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken[] tuIds)
		{
			// Only the numeric Id of each token is sent; the Guid part of the token plays no role
			// in deletion.
			return _joinableTaskFactory.Run(() => _client.DeleteTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, tuIds.Select(t => t.Id).ToArray()));
		}

		/// <summary>
		/// Delete Translation Units with Iterator
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="iterator"></param>
		/// <returns></returns>
		public int DeleteTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
		{
			// The iterator's filter is converted once and used by both paths below.
			var filterExpression = EntityConverters.ToRestFilterExpression(iterator.Filter);

			// Servers at 2.21.31 or later take the filter as one delete request. The iterator is
			// then set to null and -1 is returned, because no count comes back, so callers must
			// check for a null iterator before paging further.
			if (SupportsBatchDeleteTask)
			{
				var deleteRequest = new DeleteRequestTranslationUnit
				{
					Filter = filterExpression
				};
				_joinableTaskFactory.Run(async () => await _client.DeleteTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, deleteRequest));

				iterator = null;

				// We don't know how many tus were deleted
				return -1;
			}

			{
				// Older servers delete one window: starting at PositionFrom, with MaxCount as the
				// count, restricted by the filter. The iterator is not advanced, so the caller's
				// position stays where it was, and the server's count is returned.
				int from = iterator.PositionFrom;
				int maxCount = iterator.MaxCount;
				return _joinableTaskFactory.Run(() => _client.DeleteTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, from, maxCount, filterExpression));
			}
		}

		/// <summary>
		/// Edit Translation Units
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="editScript"></param>
		/// <param name="updateMode"></param>
		/// <param name="tuIds"></param>
		/// <returns></returns>
		public int EditTranslationUnits(LanguageDirectionIdentity languageDirectionId, EditScript editScript,
		                                EditUpdateMode updateMode, PersistentObjectToken[] tuIds)
		{
			// Each token is sent with both its Guid and its numeric Id; the return value is the
			// count the server reports as edited.
			var editTus = new RestEditTranslationUnits
			              	{
			              		EditScript = EntityConverters.ToRestEditScript(editScript),
			              		UpdateMode = EntityConverters.Convert(updateMode),
			              		TranslationUnits =
			              			tuIds.Select(t => new RestTranslationUnitIdentifer {Guid = t.Guid, Id = t.Id}).ToList()
			              	};

			var request = editTus;
			int count = _joinableTaskFactory.Run(() => _client.EditTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, request));

			return count;
		}

		/// <summary>
		/// Edit Translation Units with Iterator
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="editScript"></param>
		/// <param name="updateMode"></param>
		/// <param name="iterator"></param>
		/// <returns></returns>
		public int EditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript,
		                                            EditUpdateMode updateMode, ref RegularIterator iterator)
		{
			// From 2.24.7 on, the edit is queued on the server over everything matching the
			// filter. As with batch delete, the iterator becomes null and -1 is returned, because
			// the edited count is not known when the call returns.
			if (SupportsBatchEditTask)
			{
				var batchRequest = new RestEditTranslationUnitsWithFilter
				                   {
				                   	Filter = EntityConverters.ToRestFilterExpression(iterator.Filter), 
				                   	UpdateMode = EntityConverters.Convert(updateMode),
				                   	EditScript = EntityConverters.ToRestEditScript(editScript),
				                   };
				
				_joinableTaskFactory.Run(async () => await _client.QueueEditTranslationUnitsAsync(
					languageDirectionId.TranslationMemoryId,
					languageDirectionId.Source,
					languageDirectionId.Target,
					batchRequest));

				iterator = null;

				// We don't know how many TUs will be edited
				return -1;
			}

			// Older servers edit one window that starts at the iterator's PositionTo and covers
			// MaxCount units. The iterator itself is not moved, and the server's edited count is
			// returned.
			var request = new RestEditTranslationUnitsIterated
							  {
								  Count = iterator.MaxCount,
								  StartTuId = iterator.PositionTo,
								  Filter = EntityConverters.ToRestFilterExpression(iterator.Filter),
								  UpdateMode = EntityConverters.Convert(updateMode),
								  EditScript = EntityConverters.ToRestEditScript(editScript),
							  };

			return _joinableTaskFactory.Run(() => _client.EditTranslationUnitsWithIteratorAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, request));
		}

		/// <summary>
		/// Get Duplicate Translation Units
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="iter"></param>
		/// <returns></returns>
		public TranslationUnit[] GetDuplicateTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref DuplicateIterator iter)
		{
			// Duplicate iterator positions are pairs of TU id and hash, copied field by field into
			// REST position objects along with the scan limits and direction.
			var iterator = new RestDuplicateIterator
			{
				Filter = EntityConverters.ToRestFilterExpression(iter.Filter),
				MaxCount = iter.MaxCount,
				PositionFrom = new RestPositionIterator { TuId = iter.PositionFrom.TUId, Hash = iter.PositionFrom.Hash },
				PositionTo = new RestPositionIterator { TuId = iter.PositionTo.TUId, Hash = iter.PositionTo.Hash },
				Forward = iter.Forward,
				MaxScan = iter.MaxScan
			};

			RestDuplicateIteratorResult result = _joinableTaskFactory.Run(() => _client.GetDuplicateTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, iterator));

			// When there is a response, the scan counters and both positions are written back
			// through the ref parameter so the next call continues from there. This happens even
			// when the page has no document, in which case null is returned.
			if (result != null)
			{
				iter.ProcessedTranslationUnits = result.Iterator.ProcessedTranslationUnits;
				iter.ScannedTranslationUnits = result.Iterator.ScannedTranslationUnits;
				iter.PositionFrom = result.Iterator.PositionFrom.Convert();
				iter.PositionTo = result.Iterator.PositionTo.Convert();

				if (result.Document != null)
				{
					return _bcmToTransUnitConverter.BcmToTranslationUnits(result.Document);
				}
			}

			return null;
		}

		/// <summary>
		/// Get Translation Unit
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="tuId"></param>
		/// <returns></returns>
		public TranslationUnit GetTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
		{
			// Reads by position: the request starts at tuId.Id - 1 and asks for one unit. For
			// example, tuId 42 gives start 41 and count 1. The first converted unit is returned,
			// or null when there is no document or no unit.
			Document document = _joinableTaskFactory.Run(() => _client.GetTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, tuId.Id - 1, 1));

			if (document != null)
			{
				return _bcmToTransUnitConverter.BcmToTranslationUnits(document).FirstOrDefault();
			}

			return null;
		}

		/// <summary>
		/// Get Translation Units
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="iter"></param>
		/// <returns></returns>
		public TranslationUnit[] GetTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iter)
		{
			// Regular iterator positions are plain ints, copied as they are in both directions.
			var iterator = new RestRegularIterator
			{
				Filter = EntityConverters.ToRestFilterExpression(iter.Filter),
				MaxCount = iter.MaxCount,
				PositionFrom = iter.PositionFrom,
				PositionTo = iter.PositionTo,
				Forward = iter.Forward,
				MaxScan = iter.MaxScan
			};

			RestRegularIteratorResult result = _joinableTaskFactory.Run(() => _client.GetTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, iterator));

			// Counters and positions from the server's iterator replace the caller's, so repeated
			// calls page forward. A null result leaves the iterator untouched and returns null.
			if (result != null)
			{
				iter.ProcessedTranslationUnits = result.Iterator.ProcessedTranslationUnits;
				iter.ScannedTranslationUnits = result.Iterator.ScannedTranslationUnits;
				iter.PositionFrom = result.Iterator.PositionFrom;
				iter.PositionTo = result.Iterator.PositionTo;

				if (result.Document != null)
				{
					return _bcmToTransUnitConverter.BcmToTranslationUnits(result.Document);
				}
			}

			return null;
		}

		/// <summary>
		/// Get Tu Count
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <returns></returns>
		public int GetTuCount(LanguageDirectionIdentity languageDirectionId)
		{
			return _joinableTaskFactory.Run(() => _client.GetTuCountAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target));
		}

		/// <summary>
		/// Preview Edit Translation Units with Iterator
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="editScript"></param>
		/// <param name="iterator"></param>
		/// <returns></returns>
		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, ref RegularIterator iterator)
		{
			// The preview uses PositionTo as the start and MaxCount as the window size, like the
			// older iterated edit.
			var editTus = new RequestPreviewEditTranslationUnits
			{
				EditScript = EntityConverters.ToRestEditScript(editScript), 
				Count = iterator.MaxCount, 
				StartTuId = iterator.PositionTo, 
				Filter = EntityConverters.ToRestFilterExpression(iterator.Filter), 
			};

			ResponsePreviewEditTranslationUnits result = _joinableTaskFactory.Run(() => _client.EditTranslationUnitsWithPreviewAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, editTus));
			// Only the processed and scanned counters are written back; the preview does not
			// change PositionFrom or PositionTo.
			if (result != null)
			{
				iterator.ProcessedTranslationUnits = result.Iterator.ProcessedTranslationUnits;
				iterator.ScannedTranslationUnits = result.Iterator.ScannedTranslationUnits;

				if (result.Document != null)
				{
					return _bcmToTransUnitConverter.BcmToTranslationUnits(result.Document);
				}
			}

			return null;
		}
		#endregion

		#region Translation, Subsegment and Concordance Searches

		/// <summary>
		/// Add or Update Translation Units Masked
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="tus"></param>
		/// <param name="previousTranslationHashes"></param>
		/// <param name="settings"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		public ImportResult[] AddOrUpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId,
			TranslationUnit[] tus, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			// The units become one BCM document before the hashes are attached, so
			// AddPreviousTranslationHashes can address them by paragraph unit index.
			Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);

			AddPreviousTranslationHashes(previousTranslationHashes, doc);

			var data = new RestUpdateBcmTranslationUnitUsingHash
			{
				Document = doc,
				Settings = EntityConverters.ToRestUpdateSettings(settings),
				Mask = mask
			};

			// Results come back as a list, one per unit the server processed, and are converted to
			// core ImportResult values in that order.
			List<RestImportResult> results = _joinableTaskFactory.Run(() => _client.AddOrUpdateTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, data));
			ImportResult[] importResults = results.Select(EntityConverters.ToImportResult).ToArray();

			// The server's results are returned unchanged when there is no mask, when there is one
			// result per input unit, or when their count differs from the number of true mask
			// entries. Otherwise they are spread back over the mask positions below.
			if (mask == null || importResults == null || importResults.Length == tus.Length || importResults.Length != mask.Count(m => m))
				return importResults;

			// For example, mask {true, false, true} with results {r0, r1} gives {r0, null, r1}: i
			// walks the results while m walks the mask.
			var maskedResults = new ImportResult[mask.Length];
			int i = 0;
			for (int m = 0; m < mask.Length; m++)
			{
				if (mask[m])
				{
					maskedResults[m] = importResults[i];
					i++;
				}
				else
				{
					maskedResults[m] = null;
				}
			}

			return maskedResults;
		}

		/// <summary>
		/// Expects the document's first file to hold one paragraph unit per hash, in the same order
		/// as the units, each with a segment pair. The hash goes on the target's translation
		/// origin, or on the source's when there is no target, and the origin is created if it is
		/// missing. For example, hash -17 is stored as the string "-17".
		/// </summary>
		private static void AddPreviousTranslationHashes(int[] previousTranslationHashes, Document doc)
		{
			for (int i = 0; i < previousTranslationHashes.Length; i++)
			{
				SegmentPair segmentPair = doc.Files[0].ParagraphUnits[i].SegmentPairs.FirstOrDefault();
				if (segmentPair.Target != null)
				{
					if (segmentPair.Target.TranslationOrigin == null)
					{
						segmentPair.Target.TranslationOrigin = new TranslationOrigin();
					}

					segmentPair.Target.TranslationOrigin.OriginalTranslationHash = previousTranslationHashes[i].ToString();
				}
				else
				{
					if (segmentPair.Source.TranslationOrigin == null)
					{
						segmentPair.Source.TranslationOrigin = new TranslationOrigin();
					}

					segmentPair.Source.TranslationOrigin.OriginalTranslationHash = previousTranslationHashes[i].ToString();
				}
			}
		}

		/// <summary>
		/// Add Translation Units Masked
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="tus"></param>
		/// <param name="settings"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		public ImportResult[] AddTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings, bool[] mask)
		{
			// Plain add: the mask is sent to the server with the document. The results are
			// returned as the server lists them, without the mask expansion that the add-or-update
			// path does.
			Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);
			var data = new RestBcmTranslationUnit
			{
				Document = doc, 
				Settings = EntityConverters.ToRestImportSettings(settings), 
				Mask = mask
			};

			List<RestImportResult> results = _joinableTaskFactory.Run(() => _client.AddTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, data));

			return results.Select(EntityConverters.ToImportResult).ToArray();
		}

		/// <summary>
		/// For a target concordance search, the segment is placed on the target side; every other
		/// mode puts it on the source side with an empty target.
		/// </summary>
		private static TranslationUnit CreateTu(SearchSettings settings, Segment segment)
		{
			return settings.Mode == SearchMode.TargetConcordanceSearch 
				? new TranslationUnit(null, segment) 
				: new TranslationUnit(segment, null);
		}

		/// <summary>
		/// Search Segments Masked
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="settings"></param>
		/// <param name="segments"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		public SearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment[] segments, bool[] mask)
		{
			// Segments are wrapped in one-sided units so they can go through the same BCM
			// converter as full units.
			var translationUnits = segments.Select(s => CreateTu(settings, s)).ToArray();

			Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(translationUnits);

			// A document built from one-sided units may have no target language, so the language
			// direction's target is filled in. A code that is already set is kept.
			if (string.IsNullOrEmpty(doc.TargetLanguageCode))
			{
				doc.TargetLanguageCode = languageDirectionId.Target;
			}

			// The settings conversion receives the IsAsianLanguage flag for the document's source
			// language, and the mask is sent along with the document.
			var search = new RestDocumentSearch { SearchDocument = doc, Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(doc.SourceLanguageCode)), Mask = mask };

			RestSearchResults[] results = _joinableTaskFactory.Run(() => _client.DocumentSearchAsync(languageDirectionId.TranslationMemoryId, search));

			// One core result set is produced per REST result, converted with the same BCM
			// converter that built the request.
			return results.Select(r => EntityConverters.ToCoreSearchResults(r, _bcmToTransUnitConverter)).ToArray();
		}

		/// <summary>
		/// Search Text
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="settings"></param>
		/// <param name="segment"></param>
		/// <returns></returns>
		public SearchResults SearchText(LanguageDirectionIdentity languageDirectionId,
		                                SearchSettings settings, string segment)
		{
			RestSearchResults results;
			// Non-concordance searches go to the text search endpoint. Concordance searches go to
			// the concordance endpoint, with a flag set from the mode that says whether target
			// text is searched.
			if (!settings.IsConcordanceSearch)
			{
				var search = new RestTextSearch
				             	{
				             		SearchText = segment, 
				             		Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(languageDirectionId.Source))
				             	};
				results = _joinableTaskFactory.Run(() => _client.TextSearchAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, search));
			}
			else
			{
				var search = new RestConcordanceSearch
				             	{
				             		SearchText = segment, 
				             		IsTargetConcordanceSearch = settings.Mode == SearchMode.TargetConcordanceSearch, 
				             		Settings = EntityConverters.ToRestConcordanceSearchSettings(settings, IsAsianLanguage(languageDirectionId.Source))
				             	};
				results = _joinableTaskFactory.Run(() => _client.ConcordanceSearchAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, search));
			}

			return EntityConverters.ToCoreSearchResults(results, _bcmToTransUnitConverter);
		}

		/// <summary>
		/// Search Translation Units Masked
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="settings"></param>
		/// <param name="tus"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		public SearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId,
		                                                    SearchSettings settings, TranslationUnit[] tus, bool[] mask)
		{
			// Same flow as the masked segment search, except that the caller's full units are
			// converted directly instead of being wrapped from segments.
			Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);

			if (string.IsNullOrEmpty(doc.TargetLanguageCode))
			{
				doc.TargetLanguageCode = languageDirectionId.Target;
			}

			var search = new RestDocumentSearch { SearchDocument = doc, Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(doc.SourceLanguageCode)), Mask = mask };

			RestSearchResults[] results = _joinableTaskFactory.Run(() => _client.DocumentSearchAsync(languageDirectionId.TranslationMemoryId, search));

			return results.Select(r => EntityConverters.ToCoreSearchResults(r, _bcmToTransUnitConverter)).ToArray();
		}

		/// <summary>
		/// Search Segments With Subsegment Search Masked
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="settings"></param>
		/// <param name="subsegmentSettings"></param>
		/// <param name="condition"></param>
		/// <param name="segments"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId,
		                                                                SearchSettings settings,
		                                                                SubsegmentSearchSettings subsegmentSettings,
		                                                                SubsegmentSearchCondition condition,
		                                                                Segment[] segments,
		                                                                bool[] mask)
		{
			// Subsegment searches need a server of major version 2 or later; on older servers null
			// is returned without a call.
			if (!SupportsSubsegmentSearches)
				return null;

			var translationUnits = segments.Select(s => CreateTu(settings, s)).ToArray();

			Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(translationUnits);

			if (string.IsNullOrEmpty(doc.TargetLanguageCode))
			{
				doc.TargetLanguageCode = languageDirectionId.Target;
			}

			var search = new RestSubsegmentDocumentSearch
			             	{
			             		SearchDocument = doc, 
			             		Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(doc.SourceLanguageCode)),
			             		SubsegmentSettings = EntityConverters.ToRestSubsegmentSearchSettings(subsegmentSettings),
			             		Condition = EntityConverters.Convert(condition),
			             		Mask = mask
			             	};

			RestSegmentAndSubsegmentSearchResults[] results = _joinableTaskFactory.Run(() => _client.SubsegmentDocumentSearchAsync(languageDirectionId.TranslationMemoryId, search));

			return results.Select(r => EntityConverters.ToCoreSegmentAndSubsegmentSearchResults(r, _bcmToTransUnitConverter)).ToArray();
		}

		/// <summary>
		/// Search Translation Units With Subsegment Search Masked
		/// </summary>
		/// <param name="languageDirectionIds"></param>
		/// <param name="providerPenalties"></param>
		/// <param name="settings"></param>
		/// <param name="subsegmentSettings"></param>
		/// <param name="translationUnits"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity[] languageDirectionIds, int[] providerPenalties, SearchSettings settings,
			SubsegmentSearchSettings subsegmentSettings,
			TranslationUnit[] translationUnits,
			bool[] mask)
		{
			// Returns null without a call when the server is below 3.1.46 or no language
			// directions are given. The IsAsianLanguage check uses only the first direction's
			// source language for the whole request.
			if (!SupportsMultipleTmSearches || languageDirectionIds == null || languageDirectionIds.Length == 0)
				return null;

			bool isAsian = IsAsianLanguage(languageDirectionIds[0].Source);

			var converter = new MultipleTmTranslateRequestConverter();
			// MultipleTmTranslateRequestConverter assembles one request across all directions,
			// with penalties and mask. The results come back as
			// LegacySegmentAndSubsegmentSearchResults, so LegacyEntityConverters converts them.
			PostSegmentAndSubsegmentSearch searchRequest = converter.GetMultipleTmTranslateRequest(languageDirectionIds, providerPenalties, settings, subsegmentSettings, translationUnits, mask, isAsian);
			LegacySegmentAndSubsegmentSearchResults[] results = _joinableTaskFactory.Run(() => _client.SegmentAndSubsegmentMultiTmSearchAsync(searchRequest));
			return results.Select(r => LegacyEntityConverters.ToCoreSegmentAndSubsegmentSearchResults(r, _bcmToTransUnitConverter)).ToArray();
		}

		/// <summary>
		/// Search Translation Units With Subsegment Search Masked
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="settings"></param>
		/// <param name="subsegmentSettings"></param>
		/// <param name="condition"></param>
		/// <param name="translationUnits"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId,
		                                                                        SearchSettings settings,
		                                                                        SubsegmentSearchSettings subsegmentSettings,
		                                                                        SubsegmentSearchCondition condition,
		                                                                        TranslationUnit[] translationUnits,
		                                                                        bool[] mask)
		{
			// Same version gate, target-language fill-in and request shape as the segment-based
			// subsegment search, but built from full translation units.
			if (!SupportsSubsegmentSearches)
				return null;

			Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(translationUnits);

			if (string.IsNullOrEmpty(doc.TargetLanguageCode))
			{
				doc.TargetLanguageCode = languageDirectionId.Target;
			}

			var search = new RestSubsegmentDocumentSearch
			             	{
			             		SearchDocument = doc,
			             		Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(doc.SourceLanguageCode)),
			             		SubsegmentSettings = EntityConverters.ToRestSubsegmentSearchSettings(subsegmentSettings),
			             		Condition = EntityConverters.Convert(condition),
			             		Mask = mask
			             	};

			RestSegmentAndSubsegmentSearchResults[] results = _joinableTaskFactory.Run(() => _client.SubsegmentDocumentSearchAsync(languageDirectionId.TranslationMemoryId, search));

			return results.Select(r => EntityConverters.ToCoreSegmentAndSubsegmentSearchResults(r, _bcmToTransUnitConverter)).ToArray();
		}

		#endregion

		#region Update Translation Memory

		/// <summary>
		/// Update Translation Units
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="tus"></param>
		/// <returns></returns>
		public ImportResult[] UpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus)
		{
			// Unlike the add-or-update path, no hashes, settings or mask are attached; the
			// document is sent alone in a RestUpdateBcmTranslationUnitUsingId.
			Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);

			var data = new RestUpdateBcmTranslationUnitUsingId
			{
				Document = doc
			};

			List<RestImportResult> results = _joinableTaskFactory.Run(() => _client.UpdateTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, data));
			return results.Select(EntityConverters.ToImportResult).ToArray();
		}

		/// <summary>
		/// Apply Fields To Translation Unit
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="values"></param>
		/// <param name="overwrite"></param>
		/// <param name="tuId"></param>
		/// <returns></returns>
		public bool ApplyFieldsToTranslationUnit(LanguageDirectionIdentity languageDirectionId, FieldValues values, 
		                                         bool overwrite, PersistentObjectToken tuId)
		{
			// Wraps the token in a one-element array; success means the server reports exactly one
			// unit changed.
			return ApplyFieldsToTranslationUnits(languageDirectionId, values, overwrite, new[] { tuId }) == 1;
		}

		/// <summary>
		/// Apply Fields To Translation Units
		/// </summary>
		/// <param name="languageDirectionId"></param>
		/// <param name="values"></param>
		/// <param name="overwrite"></param>
		/// <param name="tuIds"></param>
		/// <returns></returns>
		public int ApplyFieldsToTranslationUnits(LanguageDirectionIdentity languageDirectionId, FieldValues values, 
		                                         bool overwrite, PersistentObjectToken[] tuIds)
		{
			// Field values are converted to the REST form, and each unit is identified by both its
			// Guid and its numeric Id. overwrite is passed through unchanged, and the server's
			// changed count is returned.
			var tuApplyFields = new RestTuApplyFields
			                    	{
			                    		FieldValues = EntityConverters.ToRestFieldValues(values).ToArray(),
			                    		Overwrite = overwrite,
			                    		TuIDs = tuIds.Select(t => new RestTranslationUnitIdentifer {Guid = t.Guid, Id = t.Id}).ToArray()
			                    	};

			int count = _joinableTaskFactory.Run(() => _client.ApplyFieldsToTranslationUnitsAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, tuApplyFields));

			return count;
		}
		#endregion

		#region FieldGroup
		/// <summary>
		/// Get Fields By Group Id
		/// </summary>
		/// <param name="groupId"></param>
		/// <returns></returns>
		public FieldEntity[] GetFieldsByGroupId(Guid groupId)
		{
			// Each REST field becomes a FieldEntity whose Id and UniqueId are both the server's
			// FieldId. Its picklist collection is marked loaded and then filled with one item per
			// server value, keeping the server's ids.
			List<RestField> restFields = _joinableTaskFactory.Run(() => _client.GetFieldsAsync(groupId));

			var fieldEntities = new List<FieldEntity>();
			foreach (RestField restField in restFields)
			{
				var fieldEntity = new FieldEntity()
				                  	{
				                  		Id = new ItemIdentity(restField.FieldId), 
				                  		UniqueId = restField.FieldId, 
				                  		Name = restField.Name, 
				                  		ValueType = EntityConverters.Convert(restField.Type),
				                  		PickListItems = new ItemCollection<PicklistItemEntity>() { IsLoaded = true }
				                  	};

				foreach (RestFieldValueItem restFieldValueItem in restField.Values)
				{
					var picklistItem = new PicklistItemEntity
					                   	{
					                   		Id = new ItemIdentity(restFieldValueItem.Id), 
					                   		UniqueId = restFieldValueItem.Id, 
					                   		Name = restFieldValueItem.Name
					                   	};
					fieldEntity.PickListItems.Add(picklistItem);
				}

				fieldEntities.Add(fieldEntity);
			}

			return fieldEntities.ToArray();
		}

		/// <summary>
		/// Create Field Group Template
		/// </summary>
		/// <param name="fieldGroupTemplate"></param>
		/// <param name="resourceGroupPath"></param>
		/// <returns></returns>
		public FieldGroupTemplateEntity CreateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath)
		{
			// New fields and picklist values are sent by name only, so the server assigns their
			// ids. Only the template's own id is taken from the response, and an unset
			// IsTmSpecific is sent as false.
			string orgId = _joinableTaskFactory.Run(() => _client.GetOrganizationIdFromPathAsync(resourceGroupPath));

			var newTemplate = new RestFieldTemplate
			                  	{
			                  		Name = fieldGroupTemplate.Name, 
			                  		Description = fieldGroupTemplate.Description, 
			                  		OwnerId = orgId, 
			                  		Location = resourceGroupPath, 
			                  		Fields = fieldGroupTemplate.Fields.Select(f => new RestField
			                  		                                               	{
			                  		                                               		Name = f.Name, 
			                  		                                               		Type = EntityConverters.Convert(f.ValueType), 
			                  		                                               		Values = f.PickListItems.Select(p => new RestFieldValueItem() { Name = p.Name }).ToList()
			                  		                                               	}).ToList(),
			                  		IsTmSpecific = fieldGroupTemplate.IsTmSpecific.GetValueOrDefault()
			                  	};

			RestFieldTemplate result = _joinableTaskFactory.Run(() => _client.CreateFieldTemplateAsync(newTemplate));
			fieldGroupTemplate.Id = new ItemIdentity(result.FieldTemplateId);
			fieldGroupTemplate.UniqueId = result.FieldTemplateId;

			return fieldGroupTemplate;
		}

		/// <summary>
		/// Gets a field group template entity by path
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path)
		{
			// Resolved with resource type "TMFIELDS", then fetched by id through
			// GetFieldGroupTemplateByUniqueId.
			string fieldGroupTemplateId = _joinableTaskFactory.Run(() => _client.GetResourceIdFromPathAsync(path, "TMFIELDS"));
			return GetFieldGroupTemplateByUniqueId(Guid.Parse(fieldGroupTemplateId));
		}

		/// <summary>
		/// Get Field Group Template
		/// </summary>
		/// <returns></returns>
		public FieldGroupTemplateEntity[] GetFieldGroupTemplates()
		{
			List<RestFieldTemplate> restTemplates = _joinableTaskFactory.Run(() => _client.GetFieldTemplatesAsync());
			return
				restTemplates.Select(EntityConverters.CreateFieldGroupTemplateEntity).ToArray();
		}

		/// <summary>
		/// Gets the field group template by unique identifier.
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		/// <returns></returns>
		public FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId)
		{
			RestFieldTemplate restFieldTemplate = _joinableTaskFactory.Run(() => _client.GetFieldTemplateAsync(uniqueId));
			return EntityConverters.CreateFieldGroupTemplateEntity(restFieldTemplate);
		}

		/// <summary>
		/// Update Field Group Template
		/// </summary>
		/// <param name="fieldGroupTemplate"></param>
		/// <returns></returns>
		public FieldGroupTemplateEntity UpdateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate)
		{
			// An update sends existing ids: the template Id, every field's UniqueId and every
			// picklist item's UniqueId must be set, or the casts and .Value throw before anything
			// is sent.
			var template = new RestFieldTemplate
			               	{
			               		FieldTemplateId = (Guid) fieldGroupTemplate.Id.Value, 
			               		Name = fieldGroupTemplate.Name, 
			               		Description = fieldGroupTemplate.Description, 
			               		Fields = fieldGroupTemplate.Fields.Select(f => new RestField
			               		                                               	{
			               		                                               		FieldId = (Guid) f.UniqueId, 
			               		                                               		Name = f.Name, 
			               		                                               		Type = EntityConverters.Convert(f.ValueType), 
			               		                                               		Values =
			               		                                               			f.PickListItems.Select(p => new RestFieldValueItem() { Name = p.Name, Id = p.UniqueId.Value }).ToList()
			               		                                               	}).ToList(),
			               		IsTmSpecific = fieldGroupTemplate.IsTmSpecific.GetValueOrDefault()
			               	};

			// The template is sent through PatchFieldTemplateAsync. The ids written back
			// afterwards are the ones just sent, so the entity's Id and UniqueId keep their
			// values.
			_joinableTaskFactory.Run(() => _client.PatchFieldTemplateAsync(template));
			fieldGroupTemplate.Id = new ItemIdentity(template.FieldTemplateId);
			fieldGroupTemplate.UniqueId = template.FieldTemplateId;

			return fieldGroupTemplate;
		}

		/// <summary>
		/// Delete field group template
		/// </summary>
		/// <param name="id"></param>
		public void DeleteFieldGroupTemplate(ItemIdentity id)
		{
			_joinableTaskFactory.Run(() => _client.DeleteFieldTemplateAsync((Guid)id.Value));
		}

		#endregion

		#region Language resource template

		/// <summary>
		/// Delete Language Resource Template
		/// </summary>
		/// <param name="id"></param>
		public void DeleteLanguageResourceTemplate(ItemIdentity id)
		{
			_joinableTaskFactory.Run(() => _client.DeleteLanguageResourceTemplateAsync((Guid)id.Value));
		}

		/// <summary>
		/// Get Language Resources by Template Id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public LanguageResourceEntity[] GetLanguageResourcesByTemplateId(ItemIdentity id)
		{
			// Each REST resource may expand to several entities, because the converter returns a
			// sequence that SelectMany flattens into one array.
			List<RestLanguageResource> restLanguageResource = _joinableTaskFactory.Run(() => _client.GetLanguageResourcesAsync((Guid)id.Value));

			return
				restLanguageResource.SelectMany(lr => LanguageResourceConverter.CreateLanguageResourceEntity(lr)).ToArray();
		}

		/// <summary>
		/// Get Language Resource Template by Unique Id
		/// </summary>
		/// <param name="uniqueId"></param>
		/// <returns></returns>
		public LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId)
		{
			RestLanguageResourceTemplate restLanguageResourceTemplate = _joinableTaskFactory.Run(() => _client.GetLanguageResourceTemplateAsync(uniqueId));
			return LanguageResourceConverter.CreateLanguageResourceTemplateEntity(restLanguageResourceTemplate);
		}

		/// <summary>
		/// Gets a language resource template entity by path
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path)
		{
			// Resolved with resource type "TMLANGRESOURCE", then fetched by id.
			string languageResourceTemplateId = _joinableTaskFactory.Run(() => _client.GetResourceIdFromPathAsync(path, "TMLANGRESOURCE"));
			return GetLanguageResourceTemplateByUniqueId(Guid.Parse(languageResourceTemplateId));
		}

		/// <summary>
		/// Create Language Resource Template
		/// </summary>
		/// <param name="languageResourceTemplateEntity"></param>
		/// <param name="resourceGroupPath"></param>
		/// <returns></returns>
		public LanguageResourceTemplateEntity CreateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath)
		{
			string orgId = _joinableTaskFactory.Run(() => _client.GetOrganizationIdFromPathAsync(resourceGroupPath));

			// MergeDateTimes prepares the entity's resources before conversion, and its result,
			// not the original list, is what gets converted and sent.
			IEnumerable<LanguageResourceEntity> languageResources =
				LanguageResourceConverter.MergeDateTimes(languageResourceTemplateEntity.LanguageResources);

			var template = new RestLanguageResourceTemplate
			               	{
			               		OwnerId = orgId, 
			               		Name = languageResourceTemplateEntity.Name, 
			               		Description = languageResourceTemplateEntity.Description,
			               		Location = resourceGroupPath,
								// don't send down all resources: those the server has no type for (editor resources and the like) stay here.
			               		LanguageResources = (from e in languageResources
			               		                     select LanguageResourceConverter.Convert(e, false)
                                                     into l
			               		                     where l.Type != RestLanguageResourceType.Undefined
			               		                     select l).ToList(),
			               		IsTmSpecific = languageResourceTemplateEntity.IsTmSpecific.GetValueOrDefault()
			               	};

			// The response provides the template id. ResourceGroupId is parsed from the resolved
			// organization id, so that id must be a GUID string or Guid.Parse throws.
			RestLanguageResourceTemplate templateResult = _joinableTaskFactory.Run(() => _client.CreateLanguageResourceTemplateAsync(template));
			languageResourceTemplateEntity.ResourceGroupId = Guid.Parse(orgId);
			languageResourceTemplateEntity.Id = new ItemIdentity(templateResult.LanguageResourceTemplateId);
			languageResourceTemplateEntity.UniqueId = templateResult.LanguageResourceTemplateId;

			// Server ids are matched back onto the entity's own resources by culture name,
			// ignoring case, and by converted type. SingleOrDefault throws if the response holds
			// two matches for one entity. Entities with no match keep their current Id.
			foreach (LanguageResourceEntity langResEntity in languageResourceTemplateEntity.LanguageResources)
			{
				RestLanguageResource restLanguageResource = templateResult.LanguageResources.SingleOrDefault(lr => lr.CultureName.Equals(langResEntity.CultureName, StringComparison.InvariantCultureIgnoreCase) && LanguageResourceConverter.Convert(langResEntity.Type) == lr.Type);

				if (restLanguageResource != null)
				{
					langResEntity.Id = new ItemIdentity(restLanguageResource.LanguageResourceId);
				}
			}

			return languageResourceTemplateEntity;
		}

		/// <summary>
		/// Update Language Resource Template
		/// </summary>
		/// <param name="languageResourceTemplateEntity"></param>
		/// <returns></returns>
		public LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity)
		{
			// Same preparation as creation, but converted with the flag set to true and without
			// owner or location on the request.
			IEnumerable<LanguageResourceEntity> languageResources =
				LanguageResourceConverter.MergeDateTimes(languageResourceTemplateEntity.LanguageResources);

			var template = new RestLanguageResourceTemplate
			               	{
			               		LanguageResourceTemplateId = (Guid) languageResourceTemplateEntity.UniqueId, 
			               		Name = languageResourceTemplateEntity.Name, 
			               		Description = languageResourceTemplateEntity.Description,
								// don't send down all resources: those the server has no type for (editor resources and the like) stay here.
								LanguageResources = (from e in languageResources
													 select LanguageResourceConverter.Convert(e, true)
                                                     into l
			               		                     where l.Type != RestLanguageResourceType.Undefined
			               		                     select l).ToList(),
			               		IsTmSpecific = languageResourceTemplateEntity.IsTmSpecific.GetValueOrDefault()
			               	};
			
			// The template is sent through PatchLanguageResourceTemplateAsync, and the returned
			// template supplies ids for newly added resources.
			RestLanguageResourceTemplate templateResult = _joinableTaskFactory.Run(() => _client.PatchLanguageResourceTemplateAsync(template));

			// Only resources without an Id are matched against the response, so existing ids are
			// never replaced; the match rule is the same as in CreateLanguageResourceTemplate.
			foreach (LanguageResourceEntity langResEntity in languageResourceTemplateEntity.LanguageResources)
			{
				if (langResEntity.Id == null)
				{
					RestLanguageResource restLanguageResource = templateResult.LanguageResources.SingleOrDefault(lr => lr.CultureName.Equals(langResEntity.CultureName, StringComparison.InvariantCultureIgnoreCase) && LanguageResourceConverter.Convert(langResEntity.Type) == lr.Type);

					if (restLanguageResource != null)
					{
						langResEntity.Id = new ItemIdentity(restLanguageResource.LanguageResourceId);
					}
				}
			}

			return languageResourceTemplateEntity;
		}

		/// <summary>
		/// Get Language Resource Template
		/// </summary>
		/// <returns></returns>
		public LanguageResourceTemplateEntity[] GetLanguageResourceTemplates()
		{
			List<RestLanguageResourceTemplate> restLanguageResourceTemplates = _joinableTaskFactory.Run(() => _client.GetLanguageResourceTemplatesAsync());

			return
				restLanguageResourceTemplates.Select(LanguageResourceConverter.CreateLanguageResourceTemplateEntity).ToArray();
		}
		#endregion
		#region Import
		/// <summary>
		/// Queue Translation Memory Import
		/// </summary>
		/// <param name="importInfo"></param>
		/// <param name="importFileName"></param>
		/// <param name="recomputeFuzzyIndex"></param>
		/// <returns></returns>
		public ImportEntity QueueTranslationMemoryImport(ImportEntity importInfo, string importFileName, bool recomputeFuzzyIndex)
		{
			// The import targets the language direction held by the import info.
			// TriggerRecomputeStatistics follows recomputeFuzzyIndex, and invalid units are
			// exported only when an export path is set.
			LanguageDirectionIdentity languageDirectionEntity = importInfo.LanguageDirection.LanguageDirectionIdentity;
			var restImportSettings = EntityConverters.ToRestImportSettings(importInfo.ImportSettings);
			restImportSettings.TriggerRecomputeStatistics = recomputeFuzzyIndex;
			restImportSettings.ExportInvalidTranslationUnits = importInfo.ImportSettings.InvalidTranslationUnitsExportPath != null;

			TranslationMemoryImport restTmImport = _joinableTaskFactory.Run(() => _client.ImportTmAsync(languageDirectionEntity.TranslationMemoryId, languageDirectionEntity.Source, languageDirectionEntity.Target, importFileName, restImportSettings));

			// Only the id of the server's import record is copied back; progress is read later
			// through GetTranslationMemoryImport using that id.
			importInfo.Id = restTmImport.Id;

			return importInfo;
		}

		/// <summary>
		/// Get Translation Memory Import
		/// </summary>
		/// <param name="importId"></param>
		/// <returns></returns>
		public ImportEntity GetTranslationMemoryImport(Guid importId)
		{
			// Import progress is read from the generic background task, and a missing task yields
			// null.
			RestBackgroundTask result = _joinableTaskFactory.Run(() => _client.GetBackgroundTaskAsync(importId));
			if (result == null)
				return null;

			// The status text is mapped through ConvertStatusToInt, and all detail messages are
			// joined into ErrorMessage.
			var ret = new ImportEntity { 
				Id = result.Id, 
				ScheduledOperation = new ScheduledOperationEntity
				{
					WorkItemUniqueId = result.Id,
					QueuedOn = result.CreatedAt.UtcDateTime, 
					Status = ConvertStatusToInt(result.Status),
					ErrorMessage = ConcatenateDetails(result)
				}
			};

			if (!result.Details.Any())
				return ret;

			// Statistics come from the first detail whose Status is exactly "Done" and that
			// carries statistics. If that value is a JObject, it is deserialized into
			// RestImportStatistics and copied field by field; otherwise the counts stay at their
			// defaults.
			var detailWithStatistics = result.Details.FirstOrDefault(d => d.Status == "Done" && d.Statistics != null);
			if (detailWithStatistics != null)
			{
				JObject statistics = detailWithStatistics.Statistics as JObject;
				if (statistics != null)
				{
					var stats = statistics.ToObject<RestImportStatistics>();

					if (stats != null)
					{
						ret.Added = stats.AddedTranslationUnits;
						ret.Bad = stats.BadTranslationUnits;
						ret.Discarded = stats.DiscardedTranslationUnits;
						ret.Errors = stats.Errors;
						ret.Merged = stats.MergedTranslationUnits;
						ret.Overwritten = stats.OverwrittenTranslationUnits;
						ret.Imported = stats.TotalImported;
						ret.Read = stats.TotalRead;
						ret.RawTU = stats.RawTUs;
					}
				}
			}

			return ret;
		}
		#endregion
		#region Export
		/// <summary>
		/// Queue Translation Memory Export
		/// </summary>
		/// <param name="export"></param>
		/// <returns></returns>
		public ExportEntity QueueTranslationMemoryExport(ExportEntity export)
		{
			LanguageDirectionIdentity languageDirectionEntity = export.LanguageDirection.LanguageDirectionIdentity;
				
			// The export is queued for one language direction with the entity's filter converted
			// to the REST form; only the task id is copied back onto the entity.
			TranslationMemoryExport tmExport = _joinableTaskFactory.Run(async () => await _client.ExportTmAsync(
				languageDirectionEntity.TranslationMemoryId, 
				languageDirectionEntity.Source, 
				languageDirectionEntity.Target, 
				EntityConverters.ToRestFilterExpression(export.FilterExpression)));


			export.Id = tmExport.Id;

			return export;
		}

		/// <summary>
		/// Get Translation Memory Export
		/// </summary>
		/// <param name="exportId"></param>
		/// <returns></returns>
		public ExportEntity GetTranslationMemoryExport(Guid exportId)
		{
			// Reads the export's background task the same way as the import getter: null when
			// absent, with status and joined details mapped.
			RestBackgroundTask result = _joinableTaskFactory.Run(() => _client.GetBackgroundTaskAsync(exportId));
			if (result == null)
				return null;

			var ret = new ExportEntity
			{
				Id = result.Id,
				ScheduledOperation = new ScheduledOperationEntity
				{
					WorkItemUniqueId = result.Id,
					QueuedOn = result.CreatedAt.UtcDateTime, 
					Status = ConvertStatusToInt(result.Status),
					ErrorMessage = ConcatenateDetails(result)
				}
			};

			if (!result.Details.Any())
				return ret;

			// Only TotalExported and TotalProcessed are taken from the first "Done" detail's
			// statistics.
			var detailWithStatistics = result.Details.FirstOrDefault(d => d.Status == "Done" && d.Statistics != null);
			if (detailWithStatistics != null)
			{
				JObject statistics = detailWithStatistics.Statistics as JObject;
				if (statistics != null)
				{
					var stats = statistics.ToObject<RestExportStatistics>();

					if (stats != null)
					{
						ret.Exported = stats.TotalExported;
						ret.Processed = stats.TotalProcessed;
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Gets a stream allowing to download an export output
		/// </summary>
		/// <param name="export"></param>
		public Stream GetTranslationMemoryExportDownloadStream(ExportEntity export)
		{
			// The whole output is downloaded into a byte array before being wrapped, so the stream
			// is backed by memory and holds the full export.
			byte[] exportData = _joinableTaskFactory.Run((async () => await _client.GetBackgroundTaskOutputAsync(export.Id)));
			return new MemoryStream(exportData);
		}
		#endregion
		#region Licensing
		/// <summary>
		/// Get Licensing Restrictions
		/// </summary>
		/// <returns></returns>
		public LicensingInformationEntity GetLicensingRestrictions()
		{
			// Maps the TM CAL usage and limit to current and maximum concurrent users, and the TU
			// usage and limit to unit counts.
			ResponseLicensingRestrictions licensingInformation = _joinableTaskFactory.Run(() => _client.GetLicensingRestrictionsAsync());
			var licensingInformationEntity = new LicensingInformationEntity
			                                 	{
			                                 		CurrentConcurrentUsers = licensingInformation.TranslationMemoryCals.InUse,
			                                 		MaxConcurrentUsers = licensingInformation.TranslationMemoryCals.Limit,
													CurrentUnitCount = licensingInformation.TUs.InUse,
													MaxUnitCount = licensingInformation.TUs.Limit
			                                 	};

			return licensingInformationEntity;
		}
		#endregion
		#region Recompute Statistics
		/// <summary>
		/// Recompute Fuzzy Index Statistics
		/// </summary>
		/// <param name="translationMemory"></param>
		public void RecomputeFuzzyIndexStatistics(TranslationMemoryEntity translationMemory)
		{
			// Schedules a reindex through the same call as ScheduleReindexTranslationMemory and
			// copies the reindex date and processed TU count from that response onto the entity.
			// translationMemory.Id.Value must be a Guid.
			ResponseReIndexTask restTaskResult = _joinableTaskFactory.Run(() => _client.ScheduleReindexTranslationMemoryAsync((Guid)translationMemory.Id.Value));

			translationMemory.LastRecomputeDate = restTaskResult.Statistics.ReIndexDate;
			translationMemory.LastRecomputeSize = restTaskResult.Statistics.ProcessedTus;
		}

		/// <summary>
		/// Schedule Recompute Statistics
		/// </summary>
		/// <param name="translationMemoryId"></param>
		/// <returns></returns>
		public ScheduledOperationEntity ScheduleRecomputeStatistics(ItemIdentity translationMemoryId)
		{
			// The response's id, creation time, mapped status and Details text make up the
			// returned operation entity.
			ResponseRecomputeStatisticsTask restTaskResult = _joinableTaskFactory.Run(() => _client.ScheduleRecomputeStatisticsAsync((Guid)translationMemoryId.Value));

			var taskEntity = new ScheduledOperationEntity
			                 	{
			                 		WorkItemUniqueId = restTaskResult.Id,
			                 		QueuedOn = restTaskResult.CreatedOn,
			                 		Status = ConvertStatusToInt(restTaskResult.Status),
			                 		ErrorMessage = restTaskResult.Details
			                 	};

			return taskEntity;
		}

		/// <summary>
		/// Matches case-insensitively by lowercasing first, so "InProgress" and "inprogress" both
		/// give 16. "inprogress" and "alreadyexecuting" share a value, and any unlisted text gives
		/// 0. A null status throws on ToLower.
		/// </summary>
		private int ConvertStatusToInt(string status) 
		{
			switch (status.ToLower()) 
			{
				case "queued":
					return 1;
				case "inprogress":
				case "alreadyexecuting":
					return 16;
				case "failed":
					return 4096;
				case "canceled":
					return 1024;
				case "done":
					return 256;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Schedule Reindex TranslationMemory
		/// </summary>
		/// <param name="translationMemoryId"></param>
		/// <returns></returns>
		public ScheduledOperationEntity ScheduleReindexTranslationMemory(ItemIdentity translationMemoryId)
		{
			// Same mapping as ScheduleRecomputeStatistics, built from the reindex task response.
			ResponseReIndexTask restTaskResult = _joinableTaskFactory.Run(() => _client.ScheduleReindexTranslationMemoryAsync((Guid)translationMemoryId.Value));

			var taskEntity = new ScheduledOperationEntity
			{
				WorkItemUniqueId = restTaskResult.Id,
				QueuedOn = restTaskResult.CreatedOn,
				Status = ConvertStatusToInt(restTaskResult.Status),
				ErrorMessage = restTaskResult.Details
			};

			return taskEntity;
		}

		/// <summary>
		/// Get Scheduled Operation
		/// </summary>
		/// <param name="workItemId"></param>
		/// <returns></returns>
		public ScheduledOperationEntity GetScheduledOperation(Guid workItemId)
		{
			// Reads the background task and maps it the same way as the import and export getters,
			// but without reading any statistics.
			RestBackgroundTask result = _joinableTaskFactory.Run(() => _client.GetBackgroundTaskAsync(workItemId));

			var taskEntity = new ScheduledOperationEntity
			{
				WorkItemUniqueId = result.Id,
				QueuedOn = result.CreatedAt.UtcDateTime, 
				Status = ConvertStatusToInt(result.Status),
				ErrorMessage = ConcatenateDetails(result)
			};

			return taskEntity;
		}
		#endregion

		#region Release
		public void Release()
		{
			// Runs ReleaseCalAsync to completion; nothing is returned to the caller.
			_joinableTaskFactory.Run(() => _client.ReleaseCalAsync());
		}
		#endregion

		private static string ConcatenateDetails(RestBackgroundTask result)
		{
			// Each detail's message list is joined with ", ", and the details are joined with new
			// lines; a detail whose Details is null contributes an empty line. For example,
			// {["a","b"], null} gives "a, b", a new line, then nothing.
			return string.Join(Environment.NewLine, result.Details.Select(a => string.Join(", ", a.Details ?? new List<string>())));
		}

		public int UpdateTranslationUnitCount(LanguageDirectionIdentity languageDirectionId)
		{
			// Returns a live count from GetTuCountAsync, the same call GetTuCount makes; nothing
			// is cached.
			return _joinableTaskFactory.Run(() => _client.GetTuCountAsync(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target));
		}

		internal bool SupportsBatchEditTask
		{
			// Uses System.Version comparison: a server at 2.24.7 or later qualifies, while 2.24.6
			// does not, and neither does "2.24", whose Build is -1.
			get { return TmServiceVersion.CompareTo(new Version(RequiredVersion_BatchEditTask)) >= 0; }
		}

		bool SupportsBatchDeleteTask
		{
			// A spelled-out check for version 2.21.31 or later. 3.0 passes on the major version,
			// 2.22.0 on the minor, and 2.21.31 on the build. 2.21.30 fails, and so does "2.21"
			// because its Build is -1.
			get { return TmServiceVersion.Major > 2 || (TmServiceVersion.Major == 2 && (TmServiceVersion.Minor > 21 || (TmServiceVersion.Minor == 21 && TmServiceVersion.Build >= 31))); }
		}

		bool SupportsSubsegmentSearches
		{
			get { return TmServiceVersion != null && TmServiceVersion.Major >= 2; }
		}

		Version TmServiceVersion
		{
			get
			{
				// The version is parsed fresh on each access; a TmService string that
				// System.Version cannot parse makes the Version constructor throw.
				if (_serverVersions != null && _serverVersions.TmService != null)
					return new Version(_serverVersions.TmService);
				return new Version("1.0.0.0"); // Old server, doesn't support an actual version number in /api/version response
			}
		}

		public bool SupportsMultipleTmSearches
		{
			// The threshold is 3.1.46, so a server at 3.1.45 makes the multi-TM search return null
			// without a call.
			get { return TmServiceVersion.CompareTo(new Version(RequiredVersion_MultiTmLiteResponses)) >= 0; }
		}

		static bool IsAsianLanguage(string languageCode)
		{
			Core.Globalization.CultureCode cultureCode = new Core.Globalization.CultureCode(languageCode);

			// True only when the culture does not separate words with blanks and the advanced
			// tokenizer still splits it into words; the CultureCode is built from the raw language
			// code string.
			return cultureCode.UseBlankAsWordSeparator() == false && Core.LanguageProcessing.AdvancedTokenization.TokenizesToWords(cultureCode);
		}
	}
}
