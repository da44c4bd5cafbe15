using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using Garletor.Core.Api.DataAccess;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.LanguageProcessing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Enterprise2.Platform.Contracts;
using Garletor.Enterprise2.Studio.Platform.Client.IdentityModel;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Converters;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client.Helpers;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory.Contracts.Entities;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk;
using Garletor.TmService.Sdk.Model;
using Garletor.TmService.Sdk.Model.Search;
using Segment = Garletor.LanguagePlatform.Core.Segment;

namespace Garletor.LanguagePlatform.ServerBasedTranslationMemory.Client
{
	/// <summary>
	/// This class implements <see cref="ITranslationMemoryAdministrationClient"/> interface for REST based TmService.
	/// </summary>
	internal class InternalRestClient : ITranslationMemoryAdministrationClientWithSubsegmentSupport, ISupportRelease
	{
		/// <summary>
		/// Relative path of the service's health endpoint, kept as an internal constant next to the
		/// other service-level settings.
		/// </summary>
		internal const string RestHealthEndpoint = "/api/resource-management/v1/health";
		/// <summary>
		/// App setting keys read by GetClientSettings. When a key holds an integer larger than the
		/// client's built-in default, it raises the matching timeout. Smaller or unparsable values
		/// leave the default in place.
		/// </summary>
		internal const string GeneralTimeoutAppSetting = "TmServiceGeneralTimeout";
		internal const string ImportTimeoutAppSetting = "TmServiceImportTimeout";
		internal const string TranslationUnitFilterTimeoutAppSetting = "TmServiceTuFilterTimeout";

		/// <summary>
		/// Lowest service version that gets the character-width penalty flag. It is read as 2.11.6
		/// by SupportsCharacterWidthPenalty: 2.11.6 and 2.12.0 qualify, 2.11.5 does not.
		/// </summary>
		internal const int MinTMServiceMajorVerionNeededForPenalties = 2;
		internal const int MinTMServiceMinorVerionNeededForPenalties = 11;
		internal const int MinTMServiceBuildVerionNeededForPenalties = 6;

		/// <summary>
		/// Lowest service version, 2.13, for which SupportsTranslationAndAnalysisService is true.
		/// Only the minor constant is read there; the major version is compared against a literal
		/// 2.
		/// </summary>
		internal const int MinTMServiceMajorVersionNeededForTranslateAndAnalyse = 2;
		internal const int MinTMServiceMinorVersionNeededForTranslateAndAnalyse = 13;
		/// <summary>
		/// Records whether the service is cloud or on-premise. It decides whether an organization
		/// ID is looked up, whether a container ID is sent with a TM, and what ServerVersion
		/// reports.
		/// </summary>
		private readonly RestClientVersion _version;

		/// <summary>
		/// Every server call in this class goes through this REST client. Only the constructors
		/// that take credentials assign it; the base-address-only constructor leaves it unset.
		/// </summary>
		protected TmServiceRestClient client;
		/// <summary>
		/// Version info for the server, loaded once per instance from a cache keyed by base
		/// address. TmServiceVersion parses it for all feature checks, and it may be null.
		/// </summary>
		private Model.Health.RestVersionInfo _serverVersions;

		/// <summary>
		/// Creates a client for communicating with a TM Service REST-like API
		/// using specified credentials.
		/// </summary>
		/// <param name="baseAddress">Base address of the REST API</param>
		/// <param name="credentials">Contains the username and password</param>
		/// <param name="version">Indicates if this is cloud service or sever</param>
		public InternalRestClient(string baseAddress,
			UserCredentials credentials, RestClientVersion version)
			: this(baseAddress)
		{
			// The chained base-address constructor has already run at this point, so
			// _serverVersions is loaded before the client is built.
			_version = version;
			// Timeouts and the service location are fixed here, once, for the lifetime of the REST
			// client.
			var settings = GetClientSettings(version);
			// The user type picks one of three ways to authenticate: no credentials, an SSO access
			// token, or, for any other type, a username and password.
			switch (credentials.UserType)
			{
				case UserManagerTokenType.None:
					client = new TmServiceRestClient(new Uri(baseAddress), settings);
					break;
				case UserManagerTokenType.SsoAccessToken:
					// SSO needs the host application's server connection service taken from the
					// active window. This branch therefore only works inside a running desktop
					// session that has an active window.
					var serverConnectionService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IServerConnectionService>();
					// An expired token is swapped for fresh credentials from the connection
					// service before it is handed to the login handlers. The handlers and the
					// token lifetime below then use the refreshed values.
					if (credentials.SsoCredentials.HasExpired)
					{
						credentials = serverConnectionService.GetUserCredentials(new Uri(baseAddress), true);
					}
					// Three separate handler instances are built from the same credentials, one
					// for each of the REST client's handler parameters, so that no handler object
					// is shared between them.
					var delegatingResourceManagementAuthenticationHandler =
						new ServerLoginHandler(credentials, serverConnectionService,
							StudioPlatform.Studio);
					var delegatingTranslationMemoryAuthenticationHandler =
						new ServerLoginHandler(credentials, serverConnectionService,
							StudioPlatform.Studio);
					var delegatingAuthenitcationHandler =
						new ServerLoginHandler(credentials, serverConnectionService,
							StudioPlatform.Studio);
					
					// The token lifetime is passed as whole seconds until expiry, truncated by the
					// int cast. A token expiring 90 minutes and 0.7 seconds from now gives 5400.
					client = new TmServiceRestClient(delegatingResourceManagementAuthenticationHandler,
						delegatingTranslationMemoryAuthenticationHandler,
						delegatingAuthenitcationHandler, new Uri(baseAddress),
						credentials.UserName, credentials.SsoCredentials.AuthToken,
						(int) (credentials.SsoCredentials.ExpirationDate - DateTime.UtcNow).TotalSeconds, settings);
					break;
				// Any other user type falls back to plain username and password authentication.
				default:
					client = new TmServiceRestClient(new Uri(baseAddress),
						credentials.UserName, credentials.Password, settings);
					break;
			}
		}

		/// <summary>
		/// Creates a client for communicating with a TM Service REST-like API using username and password.
		/// </summary>
		/// <param name="baseAddress">Base address of the REST API</param>
		/// <param name="username">Username used to authenticate with the TM Service</param>
		/// <param name="password">Password used to authenticate with the TM Service</param>
		/// <param name="version">Indicates if this is cloud service or sever</param>
		public InternalRestClient(string baseAddress, string username, string password, RestClientVersion version)
			: this(baseAddress)
		{
			_version = version;
			var settings = GetClientSettings(version);
			client = new TmServiceRestClient(new Uri(baseAddress),
				username, password, settings);
		}

		/// <summary>
		/// Only loads the cached server versions. _version keeps its default and client stays
		/// unassigned, so the other constructors must be used before any member that calls the
		/// server.
		/// </summary>
		public InternalRestClient(string baseAddress)
		{
			_serverVersions = RestServerVersionCache.GetApplicationServerVersions(baseAddress);
		}

		/// <summary>
		/// Builds client settings starting from the library's defaults. Each timeout is overridden
		/// only when its app setting is present and non-empty.
		/// </summary>
		private ClientSettings GetClientSettings(RestClientVersion version)
		{
			var settings = new ClientSettings
			{
				Location = version == RestClientVersion.Cloud ? ServiceLocation.Cloud : ServiceLocation.OnPremise
			};
			// The emptiness check skips both the conversion and the override when the key is
			// missing, so the default timeout is kept unchanged.
			if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[GeneralTimeoutAppSetting]))
			{
				settings.GeneralTimeout = GetAppSetting(GeneralTimeoutAppSetting, settings.GeneralTimeout);
			}
			if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[ImportTimeoutAppSetting]))
			{
				settings.ImportUploadTimeOut = GetAppSetting(ImportTimeoutAppSetting, settings.ImportUploadTimeOut);
			}
			if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[TranslationUnitFilterTimeoutAppSetting]))
			{
				settings.TranslationUnitFilterTimeOut =
					GetAppSetting(TranslationUnitFilterTimeoutAppSetting, settings.TranslationUnitFilterTimeOut);
			}
			return settings;
		}

		/// <summary>
		/// Parses an app setting as an int and returns the larger of it and the given default.
		/// Configuration can therefore only raise a timeout, never lower it. With a default of 100,
		/// the value "60" gives 100 and "300" gives 300.
		/// </summary>
		private int GetAppSetting(string appSetting, int minHttpClientTimeout)
		{
			try
			{
				// Convert.ToInt32 throws for non-numeric text such as "abc" and for values outside
				// the int range. Both cases fall into the catch below.
				return Math.Max(Convert.ToInt32(ConfigurationManager.AppSettings[appSetting]), minHttpClientTimeout);
			}
			catch
			{
				// Any parse failure silently keeps the default, so a bad config value never stops
				// the client from being built.
				return minHttpClientTimeout;
			}
		}

		#region IDatabaseServerClient methods

		/// <summary>
		/// Creates a new database Server
		/// </summary>
		/// <param name="databaseServer">DatabaseServerEntity with all the data intended to be saved</param>
		/// <returns>
		/// Returns the DatabaseServerEntity object which you sent
		/// </returns>
		public DatabaseServerEntity CreateDatabaseServer(DatabaseServerEntity databaseServer, string resourceGroupPath)
		{
			// The resource group path is resolved to an organization ID first, because the REST
			// model stores the owner as an ID and the path only as its location.
			var organizationId = client.GetOrganizationIdFromPath(resourceGroupPath);
			var restDatabaseServer = new RestDatabaseServer
			{
				Name = databaseServer.Name,
				Description = databaseServer.Description,
				Host = databaseServer.ServerName,
				UserName = databaseServer.UserName,
				Password = databaseServer.Password,
				OwnerId = organizationId,
				Location = resourceGroupPath
			};
			// The server's new ID is written into both UniqueId and Id, and the same entity
			// instance is returned. The caller's object is therefore updated in place.
			var result = client.CreateDatabaseServer(restDatabaseServer);
			databaseServer.UniqueId = result.DatabaseServerId;
			databaseServer.Id = new Identity(result.DatabaseServerId);

			return databaseServer;
		}

		public DatabaseServerEntity[] GetDatabaseServers(string[] relationships)
		{
			var retValue = new List<DatabaseServerEntity>();
			// Asks the REST client for one page using the arguments 25 and 0, then converts each
			// returned server into an entity.
			var restServers = client.GetDatabaseServers(25, 0);
			retValue.AddRange(restServers.Select(EntityConverters.BuildDatabaseServerEntity));
			return retValue.ToArray();
		}

		public DatabaseServerEntity GetDatabaseServerById(Identity databaseServerId, string[] relationships)
		{
			// Unboxing Identity.Value to Guid throws InvalidCastException if the identity holds
			// anything other than a Guid. The same cast appears in every Identity-based lookup and
			// delete in this class.
			return GetDatabaseServerByUniqueId((Guid) databaseServerId.Value, relationships);
		}

		public DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId, string[] relationships)
		{
			var restDatabaseServer = client.GetDatabaseServer(databaseServerId);

			var retValue = EntityConverters.BuildDatabaseServerEntity(restDatabaseServer);
			return retValue;
		}

		public DatabaseServerEntity GetDatabaseServerByPath(string path, string[] relationships)
		{
			// The path is resolved to an ID for the resource type "TMDBSERVER". Guid.Parse throws
			// FormatException if the returned ID is not a GUID.
			var id = client.GetResourceIdFromPath(path, "TMDBSERVER");
			var retValue = GetDatabaseServerByUniqueId(Guid.Parse(id), relationships);
			return retValue;
		}

		public DatabaseServerEntity UpdateDatabaseServer(DatabaseServerEntity databaseServer)
		{
			// UniqueId.Value throws InvalidOperationException when the entity has never been
			// saved, so only servers that already exist can be updated. The server's reply is not
			// read; the input entity is returned as it is.
			var restDatabaseServer = new RestDatabaseServer
			{
				Name = databaseServer.Name,
				OwnerId = databaseServer.ResourceGroupId.ToString(),
				DatabaseServerId = databaseServer.UniqueId.Value,
				Description = databaseServer.Description,
				Host = databaseServer.ServerName,
				UserName = databaseServer.UserName,
				Password = databaseServer.Password,
				Location = databaseServer.ParentResourceGroupPath
			};
			client.UpdateDatabaseServer(restDatabaseServer);

			return databaseServer;
		}

		/// <summary>
		/// Deletes a database server based on its database servereId. Only existing database servers that have no referenced containers can be deleted.
		/// </summary>
		/// <param name="databaseServer"></param>
		/// <param name="deleteContainers"></param>
		public void DeleteDatabaseServer(Identity databaseServer, bool deleteContainers)
		{
			client.DeleteDatabaseServer((Guid) databaseServer.Value);
		}

		#endregion

		#region IContainerClient methods

		/// <summary>
		/// Creates a new TranslationMemoryContainer
		/// </summary>
		/// <param name="container">The TranslationMemoryContainer with all the data intended to be saved</param>
		/// <returns>
		/// Returns the TranslationMemoryContainer object which you sent now containing the database id of the container, otherwise zero;
		/// </returns>
		public ContainerEntity CreateContainer(ContainerEntity container, string resourceGroupPath)
		{
			// Besides the new IDs, the created container takes its location and owning group from
			// the server's reply rather than from the request.
			var organizationId = client.GetOrganizationIdFromPath(resourceGroupPath);
			var restContainer = new RestContainer
			{
				DisplayName = container.Name,
				DatabaseServerId = (Guid) container.DatabaseServer.ForeignKey.Value,
				DatabaseName = container.DatabaseName,
				OwnerId = organizationId
			};
			var returnedContainer = client.CreateContainer(restContainer);
			container.UniqueId = returnedContainer.ContainerId;
			container.Id = new Identity(returnedContainer.ContainerId);
			container.ParentResourceGroupPath = returnedContainer.Location;
			// An empty or missing owner ID from the server becomes Guid.Empty instead of causing a
			// parse failure.
			container.ResourceGroupId = !string.IsNullOrEmpty(returnedContainer.OwnerId) ? Guid.Parse(returnedContainer.OwnerId) : Guid.Empty;

			return container;
		}

		public ContainerEntity[] GetContainersByDatabaseServerId(Identity databaseServerId, string[] relationships)
		{
			var retValue = new List<ContainerEntity>();
			// Fetches one page of containers (arguments 25 and 0) and filters it on the client
			// side. Only containers whose DatabaseServerId, wrapped in an Identity, equals the
			// given identity are kept.
			var restContainers = client.GetContainers(25, 0);
			foreach (var restContainer in restContainers)
			{
				if (databaseServerId == new Identity(restContainer.DatabaseServerId))
				{
					retValue.Add(EntityConverters.BuildContainerEntity(restContainer));
				}
			}

			return retValue.ToArray();
		}

		public ContainerEntity[] GetContainers(string[] relationships)
		{
			var retValue = new List<ContainerEntity>();
			var restContainers = client.GetContainers(25, 0);
			retValue.AddRange(restContainers.Select(EntityConverters.BuildContainerEntity));
			return retValue.ToArray();
		}

		/// <summary>
		/// Searches the containers and returns the container which matches.
		/// </summary>
		/// <param name="containerId"></param>
		/// <param name="relationships"></param>
		/// <returns></returns>
		public ContainerEntity GetContainerById(Identity containerId, string[] relationships)
		{
			return GetContainerByUniqueId((Guid) containerId.Value, relationships);
		}

		/// <summary>
		/// Searches the containers and returns the container which matches.
		/// </summary>
		/// <param name="containerId"></param>
		/// <param name="relationships"></param>
		/// <returns></returns>
		public ContainerEntity GetContainerByUniqueId(Guid containerId, string[] relationships)
		{
			var restContainer = client.GetContainer(containerId);

			var retValue = EntityConverters.BuildContainerEntity(restContainer);
			return retValue;
		}

		public ContainerEntity GetContainerByPath(string path, string[] relationships)
		{
			var id = client.GetResourceIdFromPath(path, "TMCONTAINER");
			var retValue = GetContainerByUniqueId(Guid.Parse(id), relationships);
			return retValue;
		}

		public ContainerEntity UpdateContainer(ContainerEntity container)
		{
			var restContainer = new RestContainer
			{
				ContainerId = container.UniqueId.Value,
				DisplayName = container.Name,
				DatabaseServerId = (Guid) container.DatabaseServer.ForeignKey.Value,
				DatabaseName = container.DatabaseName,
				OwnerId = container.ResourceGroupId.ToString()
			};
			client.UpdateContainer(restContainer);
			return container;
		}

		public void DeleteContainer(Identity id, bool deleteContainerDatabase)
		{
			client.DeleteContainer((Guid) id.Value);
		}

		#endregion

		#region ITranslationMemoryClient methods

		public TranslationMemoryEntityQueryFilters GetTranslationMemoriesQueryFilters()
		{
			throw new NotSupportedException();
		}

		public PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(TranslationMemoryEntityQuery query)
		{
			// Maps the entity query onto the REST query. Size becomes Top, Index becomes Skip, and
			// IsProject controls whether project TMs are included.
			var result = new List<TranslationMemoryEntity>();
			//query ignores fieldGroupTemplateId & persistLastActionTimes
			var tmQuery = new TranslationMemoryQuery
			{
				Top = query.Size,
				Skip = query.Index,
				IncludeProjectTms = query.IsProject
			};
			// Services from 2.6 on filter by location path and can include sub-locations. Older
			// ones accept only an owner ID, so the path and sub-location options are dropped for
			// them.
			if (SupportsTranslationMemoryLocation)
			{
				tmQuery.IncludeSubLocations = query.IncludeChildResourceGroups;
				tmQuery.Location = query.ResourceGroupPath;
			}
			else
			{
				tmQuery.OwnerId = query.OwnerId;
			}

			// Source codes are lowercased before they are sent; a null or empty list leaves the
			// filter unset. For example, "EN-US" is sent as "en-us".
			if (query.SourceLanguageCodes != null && query.SourceLanguageCodes.Any())
			{
				var srcCodes = new List<string>();
				foreach (var source in query.SourceLanguageCodes)
				{
					srcCodes.Add(source.ToLower());
				}
				tmQuery.SourceLanguageCodes = srcCodes.ToArray();
			}
			// Target codes get the same treatment as source codes: lowercased, and left unset when
			// null or empty.
			if (query.TargetLanguageCodes != null && query.TargetLanguageCodes.Any())
			{
				var srcCodes = new List<string>();
				foreach (var target in query.TargetLanguageCodes)
				{
					srcCodes.Add(target.ToLower());
				}
				tmQuery.TargetLanguageCodes = srcCodes.ToArray();
			}
			// Each returned TM is converted with ID-only references to its language resource and
			// field templates. No extra calls are made here to load those templates.
			var pagedTmResults = client.GetTranslationMemories(tmQuery);
			foreach (var restTm in pagedTmResults.Items)
			{
				result.Add(EntityConverters.CreateTranslationMemoryEntity(restTm,
					new EntityReference<LanguageResourceTemplateEntity>(restTm.LanguageResourceTemplateId),
					new EntityReference<FieldGroupTemplateEntity>(restTm.FieldTemplateId)));
			}
			var retValue = result.ToArray();
			// The returned page always reports Index 0 and a Size equal to the number of items
			// actually returned. TotalEntities is the server's overall Count. A request for Size
			// 50 at Index 100 against 230 matching TMs yields Index 0, Size 50, TotalEntities 230.
			return new PagedTranslationMemoryEntities
			{
				Index = 0,
				Size = retValue.Length,
				TotalEntities = pagedTmResults.Count,
				TranslationMemoryEntities = retValue
			};
		}

		public TranslationMemoryEntity[] GetTranslationMemories(string[] relationships, bool includeLanguageResourceData,
			bool includeScheduledOperations)
		{
			var retValue = new List<TranslationMemoryEntity>();
			// Passes false to the REST client and converts every returned TM with ID-only template
			// references.
			var result = client.GetTranslationMemories(false);
			foreach (var restTm in result)
			{
				retValue.Add(EntityConverters.CreateTranslationMemoryEntity(restTm,
					new EntityReference<LanguageResourceTemplateEntity>(restTm.LanguageResourceTemplateId),
					new EntityReference<FieldGroupTemplateEntity>(restTm.FieldTemplateId)));
			}
			return retValue.ToArray();
		}

		public TranslationMemoryEntity[] GetTranslationMemoriesByFieldGroupTemplateId(Identity fieldGroupTemplateId, string[] relationships, 
			bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			throw new NotSupportedException();
		}

		public TranslationMemoryEntity[] GetTranslationMemoriesByLanguageResourceTemplateId(Identity languageResourceTemplateId, string[] relationships,
			bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			throw new NotSupportedException();
		}

		public TranslationMemoryEntity GetTranslationMemoryById(Identity id, string[] relationships,
			bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			return GetTranslationMemoryByUniqueId((Guid)id.Value, relationships, includeLanguageResourceData, includeScheduledOperations);
		}

		public TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships,
			bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			var restTm = client.GetTranslationMemory(uniqueId);
			
			// The template is fetched in full, with an extra server call, only when the
			// relationships array contains "FieldGroupTemplate". Otherwise only its ID is
			// referenced. A null array always gives ID-only references.
			var fieldGroupTemplate = relationships != null && relationships.Contains("FieldGroupTemplate")
				? new EntityReference<FieldGroupTemplateEntity>(GetFieldGroupTemplateByUniqueId(restTm.FieldTemplateId, null))
				: new EntityReference<FieldGroupTemplateEntity>(restTm.FieldTemplateId);
			// Works the same way for the language resource template under the name
			// "LanguageResourceTemplate". It loads the template with its language resource data
			// included.
			var languageResourceTemplate = relationships != null && relationships.Contains("LanguageResourceTemplate")
				? new EntityReference<LanguageResourceTemplateEntity>(
					GetLanguageResourceTemplateByUniqueId(restTm.LanguageResourceTemplateId, null, true))
				: new EntityReference<LanguageResourceTemplateEntity>(restTm.LanguageResourceTemplateId);

			var retValue = EntityConverters.CreateTranslationMemoryEntity(restTm, languageResourceTemplate, fieldGroupTemplate);
			return retValue;
		}

		public TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships,
			bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			string id;
			// Any failure while resolving the path, for example when no TM exists there, is turned
			// into a null return.
			try
			{
				id = client.GetResourceIdFromPath(path, "TM");
			}
			catch (Exception)
			{
				return null;
			}
			// Failures after the path has resolved, such as a non-GUID ID or a failed fetch, are
			// not caught and reach the caller.
			var retValue = GetTranslationMemoryByUniqueId(Guid.Parse(id), relationships, includeLanguageResourceData,
				includeScheduledOperations);
			return retValue;
		}


		public TranslationMemoryEntity CreateTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath)
		{
			// On cloud this is null, because GetOrganizationId skips the lookup there. The value
			// is only used as the TM's owner.
			var organizationId = GetOrganizationId(resourceGroupPath);
			// Dirty templates are saved before the TM itself. A template with no Id is created
			// under the same resource group path; one with an Id is updated.
			if (translationMemoryEntity.FieldGroupTemplate.Entity.IsDirty)
			{
				if (translationMemoryEntity.FieldGroupTemplate.Entity.Id == null)
				{
					//create
					CreateFieldGroupTemplate(translationMemoryEntity.FieldGroupTemplate.Entity, resourceGroupPath);
				}
				else
				{
					UpdateFieldGroupTemplate(translationMemoryEntity.FieldGroupTemplate.Entity);
				}
			}
			// The language resource template follows the same rule: it is created when it has no
			// Id and patched when it has one, and in both cases only if dirty.
			if (translationMemoryEntity.LanguageResourceTemplate.Entity.IsDirty)
			{
				if (translationMemoryEntity.LanguageResourceTemplate.Entity.Id == null)
				{
					//create
					CreateLanguageResourceTemplate(translationMemoryEntity.LanguageResourceTemplate.Entity,
						resourceGroupPath);
				}
				else
				{
					UpdateLanguageResourceTemplate(translationMemoryEntity.LanguageResourceTemplate.Entity);
				}
			}

			// The conversion reads the template foreign keys and the text context match type. Both
			// must be set by this point, or the casts and .Value inside it throw.
			var restTm = ToRestTranslationMemory(translationMemoryEntity, organizationId);

			var returnedTm = client.CreateTranslationMemory(restTm);

			// Creation date and both identifiers come from the server's reply and are written into
			// the caller's entity, which is then returned.
			translationMemoryEntity.CreationDate = returnedTm.CreatedOn;
			translationMemoryEntity.Id = new Identity(returnedTm.TranslationMemoryId);
			translationMemoryEntity.UniqueId = returnedTm.TranslationMemoryId;

			return translationMemoryEntity;
		}

		private RestTextContextMatchType GetRestTextContextMatchType(TextContextMatchType? type)
		{
			// Reading .Value throws InvalidOperationException when the match type is null. The
			// numeric cast also requires both enums to keep the same underlying values.
			return (RestTextContextMatchType)type.Value;
		}

		internal Garletor.TmService.Sdk.Model.TranslationMemory ToRestTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string orgId)
		{
			// A TM that has not been saved has no UniqueId and is sent with Guid.Empty as its ID.
			var restTm = new Garletor.TmService.Sdk.Model.TranslationMemory
			{
				TranslationMemoryId = translationMemoryEntity.UniqueId.GetValueOrDefault(),
				Name = translationMemoryEntity.Name,
				Description = translationMemoryEntity.Description,
				Copyright = translationMemoryEntity.Copyright
			};
			// Only the source and target culture names of each language direction are sent.
			restTm.LanguageDirections = translationMemoryEntity.LanguageDirections.Select(
				ld => new RestLanguageDirection
				{
					Source = ld.SourceCultureName,
					Target = ld.TargetCultureName
				}).ToList();
			// Fuzzy index and recognizer settings are sent as the enum's ToString form, which for
			// flag combinations is a comma-separated list of member names.
			restTm.FuzzyIndexes = translationMemoryEntity.FuzzyIndexes.ToString();
			restTm.Recognizers = translationMemoryEntity.Recognizers.ToString();

			restTm.OwnerId = orgId;
			// On cloud the container is not read at all and Guid.Empty is sent. On-premise, the
			// container's foreign key must hold a Guid.
			restTm.ContainerId = _version == RestClientVersion.Cloud
				? Guid.Empty
				: (Guid)translationMemoryEntity.Container.ForeignKey.Value;
			restTm.FieldTemplateId = (Guid) translationMemoryEntity.FieldGroupTemplate.ForeignKey.Value;
			restTm.LanguageResourceTemplateId = (Guid)translationMemoryEntity.LanguageResourceTemplate.ForeignKey.Value;
			restTm.TextContextMatchType = GetRestTextContextMatchType(translationMemoryEntity.TextContextMatchType);

			// Any tuning value left null on the entity is sent as 0 through GetValueOrDefault.
			restTm.FuzzyIndexTuningSettings = new RestFuzzyIndexTuningSettings
			{
				MinScoreIncrease = translationMemoryEntity.MinScoreIncrease.GetValueOrDefault(),
				MinSearchVectorLengthSourceCharIndex =
					translationMemoryEntity.MinSearchVectorLengthSourceCharIndex.GetValueOrDefault(),
				MinSearchVectorLengthSourceWordIndex =
					translationMemoryEntity.MinSearchVectorLengthSourceWordIndex.GetValueOrDefault(),
				MinSearchVectorLengthTargetCharIndex =
					translationMemoryEntity.MinSearchVectorLengthTargetCharIndex.GetValueOrDefault(),
				MinSearchVectorLengthTargetWordIndex =
					translationMemoryEntity.MinSearchVectorLengthTargetWordIndex.GetValueOrDefault()
			};
			// Null word count flags default to BreakOnTag, and null tokenizer flags default to
			// NoFlags. Set values are sent as their names.
			restTm.WordCountFlags = translationMemoryEntity.WordCountFlags == null
				? WordCountFlags.BreakOnTag.ToString()
				: translationMemoryEntity.WordCountFlags.ToString();
			restTm.TokenizerFlags = translationMemoryEntity.TokenizerFlags == null ? TokenizerFlags.NoFlags.ToString() : translationMemoryEntity.TokenizerFlags.ToString();
			// The project-TM marker is sent as metadata only when IsProjectTranslationMemory is
			// exactly true. Both null and false send no metadata.
			restTm.Metadata = translationMemoryEntity.IsProjectTranslationMemory == true
				? new List<RestMetadataItem>
				{
					new RestMetadataItem {Key = "IsProjectTm", Value = true}
				}
				: null;

			return restTm;
		}

		private string GetOrganizationId(string resourceGroupPath)
		{
			// Cloud TMs carry no organization owner, so the path lookup is skipped and null is
			// returned.
			return _version != RestClientVersion.Cloud ? client.GetOrganizationIdFromPath(resourceGroupPath) : null;
		}

		public TranslationMemoryEntity UpdateTranslationMemory(TranslationMemoryEntity translationMemoryEntity)
		{
			// Mirrors CreateTranslationMemory: dirty templates are saved first, using the TM's own
			// parent resource group path when a template has to be created.
			if (translationMemoryEntity.FieldGroupTemplate.Entity.IsDirty)
			{
				if (translationMemoryEntity.FieldGroupTemplate.Entity.Id == null)
				{
					//create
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
					//create
					CreateLanguageResourceTemplate(translationMemoryEntity.LanguageResourceTemplate.Entity, translationMemoryEntity.ParentResourceGroupPath);
				}
				else
				{
					UpdateLanguageResourceTemplate(translationMemoryEntity.LanguageResourceTemplate.Entity);
				}
			}

			// The owner sent is the entity's ResourceGroupId as a string, not a value resolved
			// from a path as on create.
			var restTm = ToRestTranslationMemory(translationMemoryEntity, translationMemoryEntity.ResourceGroupId.ToString());
			var tm = client.UpdateTranslationMemory(restTm);

			// The caller's entity is returned unchanged. Anything the server changed during the
			// update is not copied back.
			return translationMemoryEntity;
		}

		public void DeleteTranslationMemory(Identity id)
		{
			client.DeleteTranslationMemory((Guid)id.Value);
		}

		public LanguageDirectionEntity GetLanguageDirectionById(
			LanguageDirectionIdentity languageDirectionId, string[] relationships)
		{
			var tm = GetTranslationMemoryByUniqueId(languageDirectionId.TranslationMemoryId, null, true, false);
			// Loads the whole TM with language resource data, then picks the direction whose
			// source and target match, ignoring case. No match gives null; more than one match
			// makes SingleOrDefault throw.
			return tm.LanguageDirections.SingleOrDefault(l =>
				l.SourceCultureName.Equals(languageDirectionId.Source, StringComparison.InvariantCultureIgnoreCase) &&
				l.TargetCultureName.Equals(languageDirectionId.Target, StringComparison.InvariantCultureIgnoreCase));
		}

		public LanguageDirectionEntity[] GetLanguageDirectionsByTranslationMemoryId(
			Identity id, string[] relationships)
		{
			var tm = GetTranslationMemoryById(id, null, true, false);
			return tm.LanguageDirections.ToArray();
		}

		public TranslationMemoryEntity[] GetTranslationMemoryByContainerId(Identity id, string[] relationships, 
			bool includeLanguageResourceData, bool includeScheduledOperations)
		{
			var restTms = client.GetTranslationMemoriesByContainerId((Guid) id.Value);

			return (from t in restTms
				select EntityConverters.CreateTranslationMemoryEntity(t,
					new EntityReference<LanguageResourceTemplateEntity>(t.LanguageResourceTemplateId),
					new EntityReference<FieldGroupTemplateEntity>(t.FieldTemplateId))).ToArray();
		}

		public string[] GetTranslationMemoryNamesByContainerId(Identity id)
		{
			var restTms = client.GetTranslationMemoriesByContainerId((Guid) id.Value);
			var retValue = from t in restTms
				select t.Name;

			return retValue.ToArray();
		}

		public int DeleteAllTranslationUnits(LanguageDirectionIdentity languageDirectionId)
		{
			// Uses the positional delete overload with position 0, a count of int.MaxValue and no
			// filter, so the whole language direction is covered. The server's deleted count is
			// returned.
			return client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId, 
				languageDirectionId.Source,
				languageDirectionId.Target, 0, int.MaxValue, null);
		}

		public bool DeleteTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
		{
			// A single-ID delete counts as successful only when the server reports exactly one
			// deleted TU. A count of 0, for example because the TU was already gone, gives false.
			var count = client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId, 
				languageDirectionId.Source,
				languageDirectionId.Target, new[] { tuId.Id });
			return count == 1;
		}

		public int DeleteTranslationUnits(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken[] tuIds)
		{
			int count = client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId,
				languageDirectionId.Source,
				languageDirectionId.Target, tuIds.Select(t => t.Id).ToArray());
			return count;
		}

		public int DeleteTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
		{
			// Services newer than 2.21.31 delete filtered TUs as a background task. Older ones
			// delete one page using the iterator's start position, max count and filter.
			if (SupportsBatchDeleteTask)
			{
				// start the batch delete task and pass null to the ref iterator to signify that it has no more segments
				var taskId = client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId,
					languageDirectionId.Source,
					languageDirectionId.Target, EntityConverters.ToRestFilterExpression(iterator.Filter));
				// Setting the ref iterator to null is how the caller learns that there are no more
				// pages. The task ID returned by the server is not passed on.
				iterator = null;
				// Returns -1 instead of a count, because the deletion is still running on the
				// server when this method returns.
				return -1;
			}
			else
			{
				// In this older path the iterator is left unchanged, so moving to the next page is
				// up to the caller.
				var count = client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId,
					languageDirectionId.Source,
					languageDirectionId.Target,iterator.PositionFrom, iterator.MaxCount, 
					EntityConverters.ToRestFilterExpression(iterator.Filter));
				return count;
			}
			
		}

		public int EditTranslationUnits(LanguageDirectionIdentity languageDirectionId, EditScript editScript,
			EditUpdateMode updateMode, PersistentObjectToken[] tuIds)
		{
			// TUs are identified by both their Guid and their numeric Id. The edit script and
			// update mode are converted to their REST forms.
			var requestContent = new RestEditTranslationUnits
			{
				EditScript = EntityConverters.ToRestEditScript(editScript),
				UpdateMode = EntityConverters.Convert(updateMode),
				TranslationUnits = tuIds.Select(t => new RestTranslationUnitIdentifer
				{
					Guid = t.Guid,
					Id = t.Id
				}).ToList()
			};
			var count = client.EditTranslationUnits(languageDirectionId.TranslationMemoryId,
				languageDirectionId.Source,
				languageDirectionId.Target, requestContent);
			return count;
		}

		public int EditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId,
			EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
		{
			// The edit starts at the iterator's PositionTo, not its PositionFrom, and covers at
			// most MaxCount TUs that match the filter.
			var editTranslationUnitsRequest = new RestEditTranslationUnitsIterated
			{
				Count = iterator.MaxCount,
				StartTuId = iterator.PositionTo,
				Filter = EntityConverters.ToRestFilterExpression(iterator.Filter),
				UpdateMode = EntityConverters.Convert(updateMode),
				EditScript = EntityConverters.ToRestEditScript(editScript)
			};
			// The iterator is not updated from the response; only the server's count of edited TUs
			// is returned.
			var count = client.EditTranslationUnitsWithIterator(languageDirectionId.TranslationMemoryId,
				languageDirectionId.Source,
				languageDirectionId.Target, editTranslationUnitsRequest);
			return count;
		}

		public TranslationUnit[] GetDuplicateTranslationUnits(LanguageDirectionIdentity languageDirectionId,
			ref DuplicateIterator iter)
		{
			// Duplicate paging positions are pairs of a TU id and a hash. Both ends of the current
			// window are sent together with the direction and scan limit.
			var restIter = new RestDuplicateIterator
			{
				Filter = EntityConverters.ToRestFilterExpression(iter.Filter),
				MaxCount = iter.MaxCount,
				PositionFrom = new RestPositionIterator
				{
					TuId = iter.PositionFrom.TUId,
					Hash = iter.PositionFrom.Hash
				},
				PositionTo = new RestPositionIterator
				{
					TuId = iter.PositionTo.TUId,
					Hash = iter.PositionTo.Hash
				},
				Forward = iter.Forward,
				MaxScan = iter.MaxScan
			};

			var bundle = client.GetDuplicateTranslationUnits(
				languageDirectionId.TranslationMemoryId,
				languageDirectionId.Source,
				languageDirectionId.Target,
				restIter);
			// With a reply, the caller's iterator takes the server's counters and both positions,
			// which is how the next call continues where this one stopped. Without a reply, the
			// iterator is left as it was.
			if (bundle != null)
			{
				iter.ProcessedTranslationUnits = bundle.Iterator.ProcessedTranslationUnits;
				iter.ScannedTranslationUnits = bundle.Iterator.ScannedTranslationUnits;
				iter.PositionFrom = EntityConverters.Convert(bundle.Iterator.PositionFrom);
				iter.PositionTo = EntityConverters.Convert(bundle.Iterator.PositionTo);
			}
			// The iterator may already have moved forward even when no document came back, in
			// which case null is returned.
			if (bundle?.Document != null)
			{
				return bundle.Document.BcmToTranslationUnits();
			}

			return null;
		}

		public TranslationUnit GetTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
		{
			// Asks for a single TU starting one position before the wanted id. For id 42 the
			// request starts at 41 with a count of 1, and the first converted TU, if there is one,
			// is returned.
			var document = client.GetTranslationUnits(languageDirectionId.TranslationMemoryId,
				languageDirectionId.Source,
				languageDirectionId.Target, tuId.Id-1, 1); //target is inclusive in the query
			if (document != null)
			{
				return document.BcmToTranslationUnits().FirstOrDefault();
			}
			return null;
		}

		public TranslationUnit[] GetTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iter)
		{
			var restIter = new RestRegularIterator
			{
				Filter = EntityConverters.ToRestFilterExpression(iter.Filter),
				MaxCount = iter.MaxCount,
				PositionFrom = iter.PositionFrom,
				PositionTo = iter.PositionTo,
				Forward = iter.Forward,
				MaxScan = iter.MaxScan
			};

			RestRegularIteratorResult bundle;
			// Services before version 2 have no iterator endpoint. For them, one page is read by
			// start position, count and filter, and the request's own iterator is wrapped around
			// the returned document.
			if (!SupportsTmServiceVersionTwo)
			{
				var bcmDoc = client.GetTranslationUnits(
					languageDirectionId.TranslationMemoryId,
					languageDirectionId.Source,
					languageDirectionId.Target,
					iter.PositionFrom,
					iter.MaxCount,
					EntityConverters.ToRestFilterExpression(iter.Filter));
				// Because the wrapped iterator is the one that was sent, the write-back below
				// copies the caller's own positions back. On this path the positions therefore do
				// not move forward.
				bundle = new RestRegularIteratorResult {Document = bcmDoc, Iterator = restIter};
			}
			else
			{
				// Version-two services return the document together with an updated iterator.
				bundle = client.GetTranslationUnits(
					languageDirectionId.TranslationMemoryId,
					languageDirectionId.Source,
					languageDirectionId.Target,
					restIter);
			}

			// Copies the counters and both positions back into the ref iterator, so the next call
			// picks up from where the server stopped.
			if (bundle != null)
			{
				iter.ProcessedTranslationUnits = bundle.Iterator.ProcessedTranslationUnits;
				iter.ScannedTranslationUnits = bundle.Iterator.ScannedTranslationUnits;
				iter.PositionFrom = bundle.Iterator.PositionFrom;
				iter.PositionTo = bundle.Iterator.PositionTo;
			}

			// A reply with no document gives null, but any iterator changes made above remain.
			if (bundle != null && bundle.Document  != null)
			{
				return bundle.Document.BcmToTranslationUnits();
			}
			return null; 
		}

		public TranslationUnit[] GetTranslationUnitsWithContextContent(LanguageDirectionIdentity languageDirectionId,
			ref RegularIterator iter)
		{
			return null;
		}

		public int GetTuCount(LanguageDirectionIdentity languageDirectionId)
		{
			return client.GetTuCount(languageDirectionId.TranslationMemoryId,
				languageDirectionId.Source,
				languageDirectionId.Target);
		}

		public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId,
			EditScript editScript, ref RegularIterator iterator)
		{
			// Preview uses the same window rules as the iterated edit: it starts at PositionTo,
			// reads up to MaxCount TUs, and applies the filter.
			var restRequest = new RequestPreviewEditTranslationUnits
			{
				EditScript = EntityConverters.ToRestEditScript(editScript),
				Count = iterator.MaxCount,
				StartTuId = iterator.PositionTo,
				Filter = EntityConverters.ToRestFilterExpression(iterator.Filter)
			};
			var response = client.EditTranslationUnitsWithPreview(languageDirectionId.TranslationMemoryId,
				languageDirectionId.Source,
				languageDirectionId.Target, restRequest);
			// Only the processed and scanned counters are copied back; the iterator's positions
			// are not changed by a preview. The edited TUs are returned only when the server sent
			// a document.
			if (response != null)
			{
				iterator.ProcessedTranslationUnits = response.Iterator.ProcessedTranslationUnits;
				iterator.ScannedTranslationUnits = response.Iterator.ScannedTranslationUnits;
				if (response.Document != null)
				{
					return response.Document.BcmToTranslationUnits();
				}
			}
			return null;
		}

		public bool ReindexTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
		{
			throw new NotSupportedException("");
		}

		public ImportResult[] UpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, bool[] mask)
		{
			var content = tus.TranslationUnitsToBcm();
			// TUs are matched by their IDs, and the mask is forwarded to the server as it is.
			var restImportResults = client.UpdateTranslationUnits(
				languageDirectionId.TranslationMemoryId,
				new RestUpdateBcmTranslationUnitUsingId {Document = content, Mask = mask});
			return restImportResults.Select(EntityConverters.ToImportResult).ToArray();
		}

		public ImportResult[] AddOrUpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus,
			int[] previousTranslationHashes, ImportSettings settings)
		{
			return AddOrUpdateTranslationUnitsMasked(languageDirectionId, tus, previousTranslationHashes, settings, null);
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, int[] previousTranslationHashes,
			ImportSettings settings, bool[] mask)
		{
			// Each TU is converted to the document format, and previous translation hashes are
			// written into that document before it is sent.
			var content = tus.TranslationUnitsToBcm();
			// The hash array must not be null and must not have more entries than the document has
			// paragraph units. A null array throws when its length is read.
			AddPreviousTranslationHashes(previousTranslationHashes, content);
			var restMode = new RestUpdateBcmTranslationUnitUsingHash
			{
				Document = content,
				Settings = EntityConverters.ToRestUpdateSettings(settings),
				Mask = mask
			};
			var restImportResults = client.AddOrUpdateTranslationUnits(languageDirectionId.TranslationMemoryId, restMode);
			var importResults = restImportResults.Select(EntityConverters.ToImportResult).ToArray();
			/***
			 * This is client side hack for a TMS server bug where
			 * it does not honor the mask parameter
			 * so the workaround is to remove the assumption that only some imported are reported in the
			 * ImportResults
			 ********/
			if (mask == null || importResults == null || importResults.Length == tus.Length || importResults.Length != mask.Count(m => m))
			{
				//looks like this is teh versino with a fixed tmserver implementiatino
				return importResults;
			}
			// Realigns results when the server returned one result per true mask entry instead of
			// one per TU. With mask [true,false,true], three TUs and two results, the output is
			// [r0,null,r1]. The expanded array has the mask's length.
			var retValue = new ImportResult[mask.Length];
			var j = 0;
			// j walks the compact server results, and i walks the mask positions, so result j
			// lands at the i-th true slot.
			for (var i = 0; i < mask.Length; i++)
			{
				if (mask[i])
				{
					retValue[i] = importResults[j];
					j++;
				}
				else
				{
					retValue[i] = null;
				}
			}
			/*** End of workaround code**/
			return retValue;
		}

		/// <summary>
		/// Old version of BCM (in 2014) did not contain the original content field.
		/// </summary>
		private static void AddPreviousTranslationHashes(int[] previousTranslationHashes, Document content)
		{
			// seems that BCM conversion only converts the last prev translation for each TU in the BCM, even if it has more previous translation hashes
			for (var j = 0; j < previousTranslationHashes.Length; j++)
			{
				// The j-th hash belongs to the j-th paragraph unit of the first file and is placed
				// on its first segment pair. A paragraph unit with no segment pair makes the next
				// line throw.
				var segmentPair = content.Files[0].ParagraphUnits[j].SegmentPairs.FirstOrDefault();
				// The hash goes onto the target's translation origin when there is a target, and
				// otherwise onto the source's. A missing origin is created first.
				if (segmentPair.Target != null)
				{
					if (segmentPair.Target.TranslationOrigin == null)
					{
						segmentPair.Target.TranslationOrigin = new TranslationOrigin();
					}
					// The hash is stored as its decimal string, so -123 becomes "-123".
					segmentPair.Target.TranslationOrigin.OriginalTranslationHash =
						previousTranslationHashes[j].ToString();
				}
				else
				{
					if (segmentPair.Source.TranslationOrigin == null)
					{
						segmentPair.Source.TranslationOrigin = new TranslationOrigin();
					}
					segmentPair.Source.TranslationOrigin.OriginalTranslationHash =
						previousTranslationHashes[j].ToString();
				}
			}
		}

		public ImportResult AddTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu, ImportSettings settings)
		{
			// Wraps the single TU in an array so it follows the same conversion and endpoint as
			// the batch add. The import settings are converted into their REST form.
			var bcm = new[] {tu}.TranslationUnitsToBcm();
			var bcmRestContent = new RestBcmTranslationUnit
			{
				Document = bcm,
				Settings = EntityConverters.ToRestImportSettings(settings)
			};
			var restImportResult = client.AddTranslationUnits(languageDirectionId.TranslationMemoryId, bcmRestContent);
			// The server's first result is returned, or null if it returned none.
			var importResult = restImportResult.Select(EntityConverters.ToImportResult).FirstOrDefault();
			return importResult;
		}

		public ImportResult[] AddTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings)
		{
			var bcm = tus.TranslationUnitsToBcm();
			var bcmRestContent = new RestBcmTranslationUnit
			{
				Document = bcm,
				Settings = EntityConverters.ToRestImportSettings(settings)
			};
			var restImportResult = client.AddTranslationUnits(languageDirectionId.TranslationMemoryId, bcmRestContent);
			var importResults = restImportResult.Select(EntityConverters.ToImportResult).ToArray();
			return importResults;
		}

		public ImportResult[] AddTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus,
			ImportSettings settings, bool[] mask)
		{
			var bcm = tus.TranslationUnitsToBcm();
			var bcmRestContent = new RestBcmTranslationUnit
			{
				Document = bcm,
				Settings = EntityConverters.ToRestImportSettings(settings),
				Mask = mask
			};
			// The mask is forwarded as it is. Unlike AddOrUpdateTranslationUnitsMasked, this
			// method does not realign the results against the mask.
			var restImportResult = client.AddTranslationUnits(languageDirectionId.TranslationMemoryId, bcmRestContent);
			var importResults = restImportResult.Select(EntityConverters.ToImportResult).ToArray();
			return importResults;
		}

		public SearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment segment)
		{
			// Runs a batch search of one segment with no mask and returns its first result set, or
			// null if there is none.
			return SearchSegments(languageDirectionId, settings, new[] { segment }).FirstOrDefault();
		}

		private static TranslationUnit CreateTu(SearchSettings settings, Segment segment)
		{
			// Wraps a search segment into a TU. Target concordance searches put the segment on the
			// target side; every other mode puts it on the source side with no target.
			TranslationUnit tu;
			if (settings.Mode == SearchMode.TargetConcordanceSearch)
			{
				tu = new TranslationUnit(null, segment);
			}
			else
			{
				tu = new TranslationUnit(segment, null);
			}
			return tu;
		}

		public SearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment[] segments)
		{
			return SearchSegmentsMasked(languageDirectionId, settings, segments, null);
		}

		public SearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment[] segments, bool[] mask)
		{
			// Each segment becomes a TU so that the batch can be sent as one document in a single
			// document search call.
			var tus = segments.Select(s => CreateTu(settings, s)).ToArray();
			var content = tus.TranslationUnitsToBcm();
			// A document built from source-only TUs may have no target language, so it is filled
			// in from the language direction before sending.
			if (string.IsNullOrEmpty(content.TargetLanguageCode))
			{
				content.TargetLanguageCode = languageDirectionId.Target;
			}
			// Whether the source language counts as Asian, and whether the service supports
			// character-width penalties, both go into the converted search settings.
			var restSettings = new RestDocumentSearch
			{
				SearchDocument = content,
				Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(content.SourceLanguageCode), SupportsCharacterWidthPenalty),
				Mask = mask
			};

			// The server returns one result set per searched TU, and each is converted to core
			// search results in the same order.
			var results = client.DocumentSearch(
				languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, restSettings);
			return results.Select(EntityConverters.ToCoreSearchResults).ToArray();
		}

		public SearchResults SearchText(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, string segment)
		{
			RestSearchResults restResults;
			// Plain text searches and concordance searches use different endpoints. A concordance
			// request also says whether the text should be matched against target text.
			if (!settings.IsConcordanceSearch)
			{
				var restSettings = new RestTextSearch
				{
					SearchText = segment,
					Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(languageDirectionId.Source), SupportsCharacterWidthPenalty)
				};
				restResults = client.TextSearch(
					languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, restSettings);
			}
			else
			{
				// For concordance searches, the Asian-language check always uses the direction's
				// source language, even when searching targets.
				var restSettings = new RestConcordanceSearch
				{
					SearchText = segment,
					IsTargetConcordanceSearch = settings.Mode == SearchMode.TargetConcordanceSearch,
					Settings = EntityConverters.ToRestConcordanceSearchSettings(settings, IsAsianLanguage(languageDirectionId.Source), SupportsCharacterWidthPenalty)
				};
				restResults = client.ConcordanceSearch(
					languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, restSettings);
			}
			return EntityConverters.ToCoreSearchResults(restResults);
		}

		public SearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit tu)
		{
			return SearchTranslationUnitsMasked(languageDirectionId, settings, new[] { tu }, null).FirstOrDefault();
		}

		public SearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit[] tus)
		{
			return SearchTranslationUnitsMasked(languageDirectionId, settings, tus, null);
		}

		public SearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, TranslationUnit[] tus, bool[] mask)
		{
			var content = tus.TranslationUnitsToBcm();
			if (string.IsNullOrEmpty(content.TargetLanguageCode))
			{
				content.TargetLanguageCode = languageDirectionId.Target;
			}
			var restSettings = new RestDocumentSearch
			{
				SearchDocument = content,
				Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(content.SourceLanguageCode), SupportsCharacterWidthPenalty),
				Mask = mask
			};

			var results = client.DocumentSearch(
				languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, restSettings);
			return results.Select(EntityConverters.ToCoreSearchResults).ToArray();
		}

		public List<SubsegmentMatchType> SupportedSubsegmentMatchTypes(LanguageDirectionIdentity languageDirectionId)
		{
			return null;
		}

		public SubsegmentSearchResultsCollection SubsegmentSearchSegment(LanguageDirectionIdentity languageDirectionId, 
			SubsegmentSearchSettings settings, Segment segment)
		{
			// The ?. lets a null from the version gate pass through as null instead of throwing.
			var resultCollections = SubsegmentSearchSegments(languageDirectionId, settings, new []{segment});
			return resultCollections?.FirstOrDefault();
		}

		public SubsegmentSearchResultsCollection[] SubsegmentSearchSegments(LanguageDirectionIdentity languageDirectionId,
			SubsegmentSearchSettings settings, Segment[] segments)
		{
			//stop with all subsegment search calls if we are not able to find the server version
			if (!SupportsSubsegmentSearches)
			{
				// Services before version 2, or with no known version, return null here rather
				// than an empty array.
				return null;
			}
			// Segments are wrapped into TUs with the same source-or-target rule that the
			// SearchSettings overload uses for regular searches.
			var tus = segments.Select(s => CreateTu(settings, s)).ToArray();
			var content = tus.TranslationUnitsToBcm();
			if (string.IsNullOrEmpty(content.TargetLanguageCode))
			{
				content.TargetLanguageCode = languageDirectionId.Target;
			}
			var restSettings = new RestSubsegmentSearch
			{
				SearchDocument = content,
				Settings = EntityConverters.ToRestSubsegmentSearchSettings(settings),
			};
			var results = client.SubsegmentSegmentSearch(
				languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, restSettings);
			return results.Select(EntityConverters.ToCoreSubsegmentSearchResultsCollection).ToArray();
		}

		public SegmentAndSubsegmentSearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, 
			SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, 
			SubsegmentSearchCondition condition, Segment segment)
		{
			// Runs the combined segment and subsegment search on one segment. The result is null
			// when the service is too old for subsegment search.
			var results = SearchSegmentsMasked(languageDirectionId, settings, subsegmentSettings, condition,
				new[] {segment}, null);
			return results?.FirstOrDefault();
		}

		public SegmentAndSubsegmentSearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, 
			SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, 
			SubsegmentSearchCondition condition, Segment[] segments)
		{
			return SearchSegmentsMasked(languageDirectionId, settings, subsegmentSettings, condition, segments, null);
		}

		public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId,
			SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment[] segments, bool[] mask)
		{
			//stop with all subsegment search calls if we are not able to find the server version
			if (!SupportsSubsegmentSearches)
			{
				return null;
			}
			var tus = segments.Select(s => CreateTu(settings, s)).ToArray();
			var content = tus.TranslationUnitsToBcm();
			if (string.IsNullOrEmpty(content.TargetLanguageCode))
			{
				content.TargetLanguageCode = languageDirectionId.Target;
			}
			// A single request carries both the regular search settings and the subsegment
			// settings, plus the condition that decides how they combine.
			var restSettings = new RestSubsegmentDocumentSearch
			{
				SearchDocument = content,
				Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(content.SourceLanguageCode), SupportsCharacterWidthPenalty),
				SubsegmentSettings = EntityConverters.ToRestSubsegmentSearchSettings(subsegmentSettings),
				Condition = EntityConverters.ToRestSubsegmentSearchCondition(condition),
				Mask = mask
			};
			var results = client.SubsegmentDocumentSearch(
				languageDirectionId.TranslationMemoryId, languageDirectionId.Source, 
				languageDirectionId.Target, restSettings);
			return results.Select(EntityConverters.ToCoreSegmentAndSubsegmentSearchResults).ToArray();
		}

		public SegmentAndSubsegmentSearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId,
			SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition,
			TranslationUnit translationUnit)
		{
			var results = SearchTranslationUnitsMasked(
				languageDirectionId, settings, subsegmentSettings, condition,
				new[] {translationUnit}, null);
			return results?.FirstOrDefault();
		}

		public SegmentAndSubsegmentSearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings,
			SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] translationUnits)
		{
			return SearchTranslationUnitsMasked(
				languageDirectionId, settings, subsegmentSettings, condition, translationUnits,null);
		}

		public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, 
			SearchSettings settings, SubsegmentSearchSettings subsegmentSearchSettings, 
			SubsegmentSearchCondition subsegmentSearchCondition, TranslationUnit[] translationUnits, bool[] mask)
		{
			//stop with all subsegment search calls if we are not able to find the server version
			if (!SupportsSubsegmentSearches)
			{
				return null;
			}
			// The TUs are sent as given, without CreateTu. Like the segment overload, this returns
			// null when the service version does not support subsegment search.
			var content = translationUnits.TranslationUnitsToBcm();
			if (string.IsNullOrEmpty(content.TargetLanguageCode))
			{
				content.TargetLanguageCode = languageDirectionId.Target;
			}
			var restSettings = new RestSubsegmentDocumentSearch
			{
				SearchDocument = content,
				Settings = EntityConverters.ToRestSearchSettings(settings, IsAsianLanguage(content.SourceLanguageCode), SupportsCharacterWidthPenalty),
				SubsegmentSettings = EntityConverters.ToRestSubsegmentSearchSettings(subsegmentSearchSettings),
				Condition = EntityConverters.ToRestSubsegmentSearchCondition(subsegmentSearchCondition),
				Mask = mask
			};
			var results = client.SubsegmentDocumentSearch(
				languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
				languageDirectionId.Target, restSettings);
			return results.Select(EntityConverters.ToCoreSegmentAndSubsegmentSearchResults).ToArray();
		}

		public ImportResult UpdateTranslationUnit(LanguageDirectionIdentity languageDirectionId,
			TranslationUnit tu)
		{
			// Unlike AddTranslationUnit, First throws InvalidOperationException if the server
			// returns no result.
			return UpdateTranslationUnits(languageDirectionId, new[] {tu}).First();
		}

		public ImportResult[] UpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus)
		{
			var content = tus.TranslationUnitsToBcm();
			var results = client.UpdateTranslationUnits(
				languageDirectionId.TranslationMemoryId,
				new RestUpdateBcmTranslationUnitUsingId {Document = content});
			return results.Select(EntityConverters.ToImportResult).ToArray();
		}

		public bool ApplyFieldsToTranslationUnit(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite, PersistentObjectToken tuId)
		{
			// Succeeds only when exactly one TU was updated.
			return ApplyFieldsToTranslationUnits(languageDirectionId, values, overwrite, new[] { tuId }) == 1;
		}

		public int ApplyFieldsToTranslationUnits(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite, PersistentObjectToken[] tuIds)
		{
			// Field values are converted to their REST form. Each TU is identified by both its
			// Guid and its numeric Id, and overwrite is forwarded as it is.
			var request = new RestTuApplyFields
			{
				FieldValues = EntityConverters.ToRestFieldValues(values).ToArray(),
				Overwrite = overwrite,
				TuIDs = tuIds.Select(t => new RestTranslationUnitIdentifer { Guid=t.Guid, Id = t.Id }).ToArray()
			};

			return client.ApplyFieldsToTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
				languageDirectionId.Target, request);
		}

		public FieldEntity[] GetFieldsByGroupId(Guid groupId)
		{
			var restResult = client.GetFields(groupId);
			var retValue = new List<FieldEntity>();
			foreach (var restField in restResult)
			{
				// Each REST field becomes an entity whose picklist collection is marked as loaded,
				// so it is treated as complete and not loaded again.
				var field = new FieldEntity
				{
					Id = new Identity(restField.FieldId),
					UniqueId = restField.FieldId,
					Name = restField.Name,
					ValueType = EntityConverters.Convert(restField.Type),
					PickListItems = new EntityCollection<PicklistItemEntity> {IsLoaded = true}
				};
				// Each picklist value becomes an entity that refers back to its field by the
				// field's Identity.
				foreach (var restValue in restField.Values)
				{
					var pickListItemEntity = new PicklistItemEntity
					{
						Id = new Identity(restValue.Id),
						UniqueId = restValue.Id,
						Name = restValue.Name,
						Field = new EntityReference<FieldEntity>(field.Id)
					};
					field.PickListItems.Add(pickListItemEntity);
				}
				retValue.Add(field);
			}

			return retValue.ToArray();
		}
		
		public FieldEntity[] GetFields()
		{
			//This method only exists in the 2014 versino that is implemented fully in the 
			//legacy TranslationMemoryClient class.
			//Do NOT remove this - type loader may fail if the method disappears from this class
			throw new NotSupportedException();
		}

		public PicklistItemEntity[] GetPickListItems()
		{
			//This method only exists in the 2014 versino that is implemented fully in the 
			//legacy TranslationMemoryClient class.
			//Do NOT remove this - type loader may fail if the method disappears from this class
			throw new NotSupportedException();
		}
		#endregion

		#region IFieldGroupTemplateClient methods
		public FieldGroupTemplateEntity CreateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath)
		{
			var organizationId = client.GetOrganizationIdFromPath(resourceGroupPath);
			// New fields and picklist values are sent by name only, and the server assigns their
			// IDs. A null IsTmSpecific is sent as false.
			var restFieldTemplate = new RestFieldTemplate
			{
				Name = fieldGroupTemplate.Name,
				Description = fieldGroupTemplate.Description,
				OwnerId = organizationId,
				Fields = fieldGroupTemplate.Fields.Select(f => new RestField
				{
					Name = f.Name,
					Type = EntityConverters.Convert(f.ValueType),
					Values = f.PickListItems.Select(p => new RestFieldValueItem
					{
						Name = p.Name
					}).ToList()
				}).ToList(),
				IsTmSpecific = fieldGroupTemplate.IsTmSpecific ?? false
			};

			// Only the template's own IDs are written back. The fields and picklist items keep
			// whatever IDs they had before.
			var returnedTemplate = client.CreateFieldTemplate(restFieldTemplate);
			fieldGroupTemplate.Id = new Identity(returnedTemplate.FieldTemplateId);
			fieldGroupTemplate.UniqueId = returnedTemplate.FieldTemplateId;
			return fieldGroupTemplate;
		}

		public FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path, string[] relationships)
		{
			// Resolves the path for the resource type "TMFIELDS". The ID must parse as a GUID.
			var id = client.GetResourceIdFromPath(path, "TMFIELDS");
			var retValue = GetFieldGroupTemplateByUniqueId(Guid.Parse(id), relationships);
			return retValue;
		}
		public FieldGroupTemplateEntity[] GetFieldGroupTemplates(string[] relationships)
		{
			// Passes false, 25 and 0 to the REST client and converts each returned template.
			var restFieldGroupTemplates = client.GetFieldTemplates(false, 25, 0);
			return restFieldGroupTemplates.Select(EntityConverters.CreateFieldGroupTemplateEntity).ToArray();
		}

		public FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId, string[] relationships)
		{
			var restField = client.GetFieldTemplate(uniqueId);
			return EntityConverters.CreateFieldGroupTemplateEntity(restField);
		}

		public FieldGroupTemplateEntity UpdateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate)
		{
			// Every field and picklist item must already have a UniqueId, or .Value throws, so new
			// items cannot be added through this patch.
			var restFieldTemplate = new RestFieldTemplate
			{
				FieldTemplateId = (Guid) fieldGroupTemplate.Id.Value,
				Name = fieldGroupTemplate.Name,
				Description = fieldGroupTemplate.Description,
				Fields = fieldGroupTemplate.Fields.Select(f => new RestField
				{
					FieldId = f.UniqueId.Value,
					Name = f.Name,
					Type = EntityConverters.Convert(f.ValueType),
					Values = f.PickListItems.Select(p => new RestFieldValueItem
					{
						Name = p.Name,
						Id = p.UniqueId.Value
					}).ToList()
				}).ToList(),
				IsTmSpecific = fieldGroupTemplate.IsTmSpecific ?? false
			};

			// After the patch, Id is rebuilt from the Guid that was sent, so it always holds a
			// Guid value.
			client.PatchFieldTemplate(restFieldTemplate);
			fieldGroupTemplate.Id = new Identity(restFieldTemplate.FieldTemplateId);
			fieldGroupTemplate.UniqueId = restFieldTemplate.FieldTemplateId;
			return fieldGroupTemplate;
		}

		public void DeleteFieldGroupTemplate(Identity id)
		{
			client.DeleteFieldTemplate((Guid) id.Value);
		}

		#endregion

		#region ILanguageResourceClient methods
		public void DeleteLanguageResourceTemplate(Identity id)
		{
			client.DeleteLanguageResourceTemplate((Guid) id.Value);
		}

		public LanguageResourceEntity[] GetLanguageResourcesByTemplateId(Identity id)
		{
			var templateId = (Guid) id.Value;
			var restResult = client.GetLanguageResources((Guid) id.Value);
			// One REST language resource can expand into several entities, so SelectMany flattens
			// them into a single array, each tied to the template ID.
			return
				restResult.SelectMany(lr => LanguageResourceConverter.CreateLanguageResourceEntity(templateId, lr))
					.ToArray();
		}

		public LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId, string[] relationships, bool includeLanguageResourceData)
		{
			var restTemplate = client.GetLanguageResourceTemplate(uniqueId);
			return LanguageResourceConverter.CreateLanguageResourceTemplateEntity(restTemplate);
		}

		public LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path, string[] relationships, bool includesLanguageResourceData)
		{
			var id = client.GetResourceIdFromPath(path, "TMLANGRESOURCE");
			var retValue = GetLanguageResourceTemplateByUniqueId(Guid.Parse(id), relationships, includesLanguageResourceData);
			return retValue;
		}


		public LanguageResourceEntity[] GetDefaultLanguageResources(string cultureName)
		{
			throw new NotSupportedException();
		}

		public LanguageResourceTemplateEntity CreateLanguageResourceTemplate(
			LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath)
		{
			var organizationId = client.GetOrganizationIdFromPath(resourceGroupPath);
			// Date and time resources are merged before conversion. The IDs are matched back later
			// against the unmerged list on the entity.
			var merged = LanguageResourceConverter.MergeDateTimes(languageResourceTemplateEntity.LanguageResources);
			// Entries whose converted type equals the first value returned by Enum.GetValues, the
			// member with the lowest underlying value, are left out of the request.
			var restTemplate = new RestLanguageResourceTemplate
			{
				OwnerId = organizationId,
				Name = languageResourceTemplateEntity.Name,
				Description = languageResourceTemplateEntity.Description,
				LanguageResources = merged.Select(e => LanguageResourceConverter.Convert(e, false)).Where(l => l.Type != (RestLanguageResourceType) Enum.GetValues(typeof(RestLanguageResourceType)).GetValue(0)).ToList(), //don't pass an unknown type to tmserver
				IsTmSpecific = languageResourceTemplateEntity.IsTmSpecific ?? false
			};

			var returnedTemplate = client.CreateLanguageResourceTemplate(restTemplate);
			// The entity's group comes from the resolved organization ID. Guid.Parse throws if the
			// path lookup did not return a GUID.
			languageResourceTemplateEntity.ResourceGroupId = Guid.Parse(organizationId);
			languageResourceTemplateEntity.Id = new Identity(returnedTemplate.LanguageResourceTemplateId);
			languageResourceTemplateEntity.UniqueId = returnedTemplate.LanguageResourceTemplateId;

			// Server IDs are matched back by culture name, ignoring case, and by converted type. A
			// resource with no match keeps no Id, and two matches make SingleOrDefault throw.
			foreach (var langResEntity in languageResourceTemplateEntity.LanguageResources)
			{
				var restResolurce =
					returnedTemplate.LanguageResources.SingleOrDefault(
						lr =>
							lr.CultureName.Equals(langResEntity.CultureName, StringComparison.InvariantCultureIgnoreCase) &&
							LanguageResourceConverter.Convert(langResEntity.Type) == lr.Type);
				if (restResolurce != null)
				{
					langResEntity.Id = new Identity(restResolurce.LanguageResourceId);
				}
			}
			return languageResourceTemplateEntity;
		}

		public LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(
			LanguageResourceTemplateEntity languageResourceTemplateEntity)
		{
			// The resources are converted with true here, compared with false on create. The same
			// lowest-value type filter is applied.
			var merged = LanguageResourceConverter.MergeDateTimes(languageResourceTemplateEntity.LanguageResources);
			var restTemplate = new RestLanguageResourceTemplate
			{
				LanguageResourceTemplateId = languageResourceTemplateEntity.UniqueId.Value,
				Name = languageResourceTemplateEntity.Name,
				Description = languageResourceTemplateEntity.Description,
				LanguageResources = merged.Select(e => LanguageResourceConverter.Convert(e, true)).Where(l => l.Type != (RestLanguageResourceType) Enum.GetValues(typeof(RestLanguageResourceType)).GetValue(0)).ToList(),
				IsTmSpecific = languageResourceTemplateEntity.IsTmSpecific ?? false
			};

			var returnedTemplate = client.PatchLanguageResourceTemplate(restTemplate);
			foreach (var langResEntity in languageResourceTemplateEntity.LanguageResources)
			{
				// Only resources that did not have an Id before the patch are matched against the
				// reply. Existing IDs are kept.
				if (langResEntity.Id == null)
				{
					var restResolurce =
						returnedTemplate.LanguageResources.SingleOrDefault(
							lr =>
								lr.CultureName.Equals(langResEntity.CultureName, StringComparison.InvariantCultureIgnoreCase) &&
								LanguageResourceConverter.Convert(langResEntity.Type) == lr.Type);
					if (restResolurce != null)
					{
						langResEntity.Id = new Identity(restResolurce.LanguageResourceId);
					}
				}
			}


			return languageResourceTemplateEntity;
		}

		public LanguageResourceTemplateEntity[] GetLanguageResourceTemplates(string[] relationships, bool includesLanguageResourceData)
		{
			// Passes false, 25 and 0 to the REST client and converts each returned template.
			var restTemplates = client.GetLanguageResourceTemplates(false, 25, 0);
			return restTemplates.Select(LanguageResourceConverter.CreateLanguageResourceTemplateEntity).ToArray();
		}
		#endregion

		#region ITranslationMemoryImportClient methods
		public ImportEntity CreateTranslationMemoryImport(ImportEntity importInfo)
		{
			throw new NotSupportedException();
		}

		public ImportEntity QueueTranslationMemoryImport(ImportEntity import, string importFileName)
		{
			return QueueTranslationMemoryImport(import, importFileName, false);
		}

		public ImportEntity QueueTranslationMemoryImport(ImportEntity import, string importFileName, bool recomputeFuzzyIndex)
		{
			// The import target is taken from the language direction identity of the import's
			// direction entity.
			var ld = import.LanguageDirection.Entity.LanguageDirectionIdentity;
			var restSettings = EntityConverters.ToRestImportSettings(import.ImportSettings);
			// The recompute flag is passed on to the service, and invalid TUs are exported only
			// when an export path has been set.
			restSettings.TriggerRecomputeStatistics = recomputeFuzzyIndex;
			restSettings.ExportInvalidTranslationUnits = import.ImportSettings.InvalidTranslationUnitsExportPath != null;
			// The file is uploaded by name through the REST client. The returned task ID becomes
			// the import's Id and is later used to poll its progress.
			var importResult = client.ImportTm(ld.TranslationMemoryId, ld.Source, ld.Target, importFileName, restSettings);

			import.Id = new Identity(importResult.Id);
			return import;
		}

		public ImportEntity GetTranslationMemoryImportById(Identity importId)
		{
			return GetTranslationMemoryImport((Guid)importId.Value);
		}

		public ImportEntity GetTranslationMemoryImportByWorkItemUniqueId(Guid workItemId)
		{
			return GetTranslationMemoryImport(workItemId);
		}


		private ImportEntity GetTranslationMemoryImport(Guid importId)
		{
			// restResult can be null when the backend job has been completely finished.
			var restResult = client.GetBackgoundTask(importId);
			// The caller gets null when the task no longer exists and must be ready for it.
			if (restResult == null)
			{
				return null;
			}
			// Status strings are mapped through ConvertStatusToInt. The error message joins each
			// detail entry with ", " and puts each entry on its own line.
			var retValue = new ImportEntity
			{
				Id = new Identity(restResult.Id),
				UniqueId = restResult.Id,
				ScheduledOperation = new ScheduledOperationEntity
				{
					WorkItemUniqueId = restResult.Id,
					QueuedOn = restResult.CreatedAt.UtcDateTime,
					Status = ConvertStatusToInt(restResult.Status),
					ErrorMessage = restResult.Details == null
						? null
						: string.Join(Environment.NewLine, restResult.Details.Select(a => string.Join(", ", a)))
				}
			};
			// Without details there are no statistics, so the counts keep their defaults.
			if (restResult.Details == null)
			{
				return retValue;
			}
			// Statistics come from the first detail whose status is exactly "Done",
			// case-sensitive, and that has statistics. They are read only if they arrive as a JSON
			// object.
			var restImportProgress = restResult.Details
				.FirstOrDefault(d => d.Status == "Done" && d.Statistics != null);
			var statistics = restImportProgress?.Statistics as Newtonsoft.Json.Linq.JObject;
			var rawData = statistics?.ToObject<RestImportStatistics>();
			if (rawData != null)
			{
				retValue.Added = rawData.AddedTranslationUnits;
				retValue.Bad = rawData.BadTranslationUnits;
				retValue.Discarded = rawData.DiscardedTranslationUnits;
				retValue.Errors = rawData.Errors;
				retValue.Merged = rawData.MergedTranslationUnits;
				retValue.Overwritten = rawData.OverwrittenTranslationUnits;
				retValue.Imported = rawData.TotalImported;
				retValue.Read = rawData.TotalRead;
				retValue.RawTU = rawData.RawTUs;
			}
			return retValue;
		}

		public ExportEntity QueueTranslationMemoryExport(ExportEntity export)
		{
			var ld = export.LanguageDirection.Entity.LanguageDirectionIdentity;
			// The export filter is converted to its REST form, and the task ID from the reply
			// becomes the export's Id for later polling and download.
			var exportResult = client.ExportTm(ld.TranslationMemoryId, ld.Source, ld.Target,
				EntityConverters.ToRestFilterExpression(export.FilterExpression));

			export.Id = new Identity(exportResult.Id);
			return export;
		}

		public ExportEntity GetTranslationMemoryExportById(Identity exportId)
		{
			return GetTranslationMemoryExport((Guid)exportId.Value);
		}

		public ExportEntity GetTranslationMemoryExportByWorkItemUniqueId(Guid workItemId)
		{
			//in 2014, workitem id == export id
			return GetTranslationMemoryExport(workItemId);
		}

		private ExportEntity GetTranslationMemoryExport(Guid exportId)
		{
			// restResult can be null when the backend job has been completely finished.
			var restResult = client.GetBackgoundTask(exportId);
			if (restResult == null)
			{
				return null;
			}

			var retValue = new ExportEntity
			{
				Id = new Identity(restResult.Id),
				UniqueId = restResult.Id,
				ScheduledOperation = new ScheduledOperationEntity
				{
					WorkItemUniqueId = restResult.Id,
					QueuedOn = restResult.CreatedAt.UtcDateTime,
					Status = ConvertStatusToInt(restResult.Status),
					ErrorMessage = restResult.Details == null
						? null
						: string.Join(Environment.NewLine, restResult.Details.Select(a => string.Join(", ", a)))
				}
			};
			if (restResult.Details == null)
			{
				return retValue;
			}
			// Uses the same rule as imports: statistics come from the first "Done" detail, are
			// read only when they are a JSON object, and fill the exported and processed counts.
			var restExportProgress = restResult.Details
				.FirstOrDefault(d => d.Status == "Done" && d.Statistics != null);
			var statistics = restExportProgress?.Statistics as Newtonsoft.Json.Linq.JObject;
			var rawData = statistics?.ToObject<RestExportStatistics>();
			if (rawData != null)
			{
				retValue.Exported = rawData.TotalExported;
				retValue.Processed = rawData.TotalProcessed;
			}
			return retValue;
		}

		public System.IO.Stream GetTranslationMemoryExportDownloadStream(ExportEntity export)
		{
			// The export's Id is the background task ID, so its output stream is requested with
			// that ID.
			return client.GetBackgroundTaskOutput((Guid)export.Id.Value);
		}

		public LicensingRestrictionsEntity GetLicensingRestrictions()
		{
			var restResult = client.GetLicensingRestrictions();
			// Maps the in-use and limit figures for both the TM seats and the TU count.
			var retValue = new LicensingRestrictionsEntity
			{
				ConcurrentUsers = restResult.TranslationMemoryCals.InUse,
				MaxConcurrentUsers = restResult.TranslationMemoryCals.Limit,
				UnitCount = restResult.TUs.InUse,
				MaxUnitCount = restResult.TUs.Limit
			};
			return retValue;
		}
		#endregion

		#region ITranslationMemoryMaintenanceClient methods
		public RecomputeStatisticsResult RecomputeFuzzyIndexStatistics(Identity translationMemoryId)
		{
			// Returns the date and processed TU count from the statistics in the scheduling reply.
			var restResult = client.ScheduleReindexTranslationMemory((Guid)translationMemoryId.Value);
			return new RecomputeStatisticsResult
			{
				LastRecomputeDate = restResult.Statistics.ReIndexDate,
				LastRecomputeSize = restResult.Statistics.ProcessedTus
			};
		}

		public ScheduledOperationEntity ScheduleRecomputeStatistics(Identity translationMemoryId)
		{
			// Unlike the background task lookups, the details here are taken as the error message
			// directly, without joining.
			var restResult = client.ScheduleRecomputeStatistics((Guid)translationMemoryId.Value);
			var retVal = new ScheduledOperationEntity
			{
				WorkItemUniqueId = restResult.Id,
				QueuedOn = restResult.CreatedOn,
				Status = ConvertStatusToInt(restResult.Status),
				ErrorMessage = restResult.Details
			};
			return retVal;
		}

		private int ConvertStatusToInt(string status)
		{
			// Matching ignores case. Both "inprogress" and "alreadyexecuting" map to 16, and a
			// null status throws on ToLower.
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
					// Any status not listed maps to 0.
					return 0;
			}
		}

		public void ReindexTranslationMemory(Identity translationMemoryId)
		{
			throw new NotSupportedException();
		}

		public ScheduledOperationEntity ScheduleReindexTranslationMemory(Identity translationMemoryId)
		{
			var restResult = client.ScheduleReindexTranslationMemory((Guid)translationMemoryId.Value);
			var retVal = new ScheduledOperationEntity
			{
				WorkItemUniqueId = restResult.Id,
				QueuedOn = restResult.CreatedOn,
				Status =  ConvertStatusToInt(restResult.Status),
				ErrorMessage = restResult.Details
			};
			return retVal;
		}

		public ScheduledOperationEntity GetScheduledOperation(Guid workItemId)
		{
			// The task is assumed to exist and to have details: neither the result nor Details is
			// checked for null, so a missing task throws NullReferenceException.
			var restResult = client.GetBackgoundTask(workItemId);
			var retVal = new ScheduledOperationEntity
			{
				WorkItemUniqueId = restResult.Id,
				QueuedOn = restResult.CreatedAt.UtcDateTime,
				Status = ConvertStatusToInt(restResult.Status),
				ErrorMessage = string.Join(Environment.NewLine, restResult.Details.Select(a => string.Join(", ", a)))
			};
			return retVal;
		}
		#endregion

		#region ICleanupClient methods
		public void DeleteTranslationWorkItemsByUniqueIds(Guid[] workItemIds)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets the TU count of the language direction.
		/// </summary>
		public int UpdateTranslationUnitCount(LanguageDirectionIdentity languageDirectionId)
		{
			// Nothing is written here; this only reads the language direction's current TU count
			// from the server.
			var restResult = client.GetTuCount(languageDirectionId.TranslationMemoryId,
				languageDirectionId.Source,
				languageDirectionId.Target);
			return restResult;
		}
		#endregion

		public bool IsTMServer2014
		{
			get
			{
				return false;
			}
		}

		public bool SupportsSearchForTranslationUnitUsingContainsOperator
		{
			get
			{
				// True from 2.8 on: for example 2.8 and 3.0 qualify, while 2.7 does not.
				return (TmServiceVersion.Major > 2) ||
					   (TmServiceVersion.Major == 2 && TmServiceVersion.Minor >= 8);
			}
		}

		public bool SupportsTranslationMemoryLocation
		{
			get
			{
				// True from 2.6 on. GetTranslationMemoriesByQuery uses this to choose location
				// filtering over owner filtering.
				return (TmServiceVersion.Major > 2) ||
					   (TmServiceVersion.Major == 2 && TmServiceVersion.Minor >= 6);
			}
		}

		/// <summary>
		/// Whether the underlying API supports Translation Capabilities API. 
		/// This cannot be true if TMServer2014 is true and the other way around.
		/// </summary>
		public bool SupportsTranslationAndAnalysisService
		{
			get
			{
				// True from 2.13 on, or for any major version above 2.
				return ((TmServiceVersion.Major > 2) ||
				   (TmServiceVersion.Major == 2 && TmServiceVersion.Minor >= MinTMServiceMinorVersionNeededForTranslateAndAnalyse));
			}
		}

		public bool SupportsBatchDeleteTask
		{
			get
			{
				// True above 2.21.31. For example, 2.21.31 and 2.22.0 qualify, while 2.21.30 does
				// not.
				return (TmServiceVersion.Major > 2)
					   || (TmServiceVersion.Major == 2 && TmServiceVersion.Minor > 21)
					   || (TmServiceVersion.Major == 2 && TmServiceVersion.Minor == 21 && TmServiceVersion.Build >= 31);
			}
		}

		/// <summary>
		/// Derived only from the client version passed to the constructor, not from the server's
		/// reported version.
		/// </summary>
		public TMServerVersion ServerVersion => _version == RestClientVersion.Cloud
			? TMServerVersion.Cloud
			: TMServerVersion.OnPremiseRest;

		/// <summary>
		/// Subsegment search depends on the same version-two check that selects iterator-based
		/// paging.
		/// </summary>
		private bool SupportsSubsegmentSearches => SupportsTmServiceVersionTwo;

		private bool SupportsTmServiceVersionTwo => TmServiceVersion != null && TmServiceVersion.Major >= 2;
		/// <summary>
		/// For example, 2.11.6 and 2.12.0 qualify, while 2.11.5 and 1.x do not.
		/// </summary>
		private bool SupportsCharacterWidthPenalty =>
			((TmServiceVersion.Major > MinTMServiceMajorVerionNeededForPenalties) ||
			(TmServiceVersion.Major == MinTMServiceMajorVerionNeededForPenalties &&
			 TmServiceVersion.Minor > MinTMServiceMinorVerionNeededForPenalties)) ||
			(TmServiceVersion.Major == MinTMServiceMajorVerionNeededForPenalties &&
			TmServiceVersion.Minor == MinTMServiceMinorVerionNeededForPenalties &&
			TmServiceVersion.Build >= MinTMServiceBuildVerionNeededForPenalties);

		/// <summary>
		/// A new Version is parsed on every access. An unparsable version string throws here, and a
		/// missing one falls back to 1.0.0.0.
		/// </summary>
		private Version TmServiceVersion => _serverVersions != null && _serverVersions.TmService != null ? new Version(_serverVersions.TmService) : new Version("1.0.0.0");

		private static bool IsAsianLanguage(string languageCode)
		{
			// True only when the culture does not separate words with blanks and the advanced
			// tokenizer still splits it into words. An unknown culture name throws
			// CultureNotFoundException.
			var c = new System.Globalization.CultureInfo(languageCode);
			return !c.UseBlankAsWordSeparator() && AdvancedTokenization.TokenizesToWords(c);
		}

		public void Release()
		{
			// Calls the REST client's ReleaseCal, so the instance must have been built by one of
			// the constructors that assign client.
			client.ReleaseCal();
		}
	}
}
