/*
 * Adapts a translation memory administration interface onto a TM service REST client. Each public
 * method maps desktop entities (database servers, containers, translation memories, field and
 * language resource templates, imports, exports, scheduled operations) onto REST models, calls
 * _client, and maps the reply back, often writing server-assigned ids onto the entity it was
 * given. Translation units travel as BCM documents, built and read by _bcmToTransUnitConverter for
 * adds, updates, searches and iteration. The server version, read in the constructor from
 * RestServerVersionCache, drives the Supports* properties that choose between older and newer
 * endpoints or switch features off. Iterator methods take their iterator by ref and copy the
 * server's positions and counters back, and queued batch paths set it to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Communication.Model;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.ServerBasedTranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.TmService.Sdk;
using Garletor.TmService.Sdk.Interfaces;
using Garletor.TmService.Sdk.Model;
using Garletor.TmService.Sdk.Model.Search;
using RestImportSettings = Garletor.TmService.Sdk.Model.RestImportSettings;
using RestUpdateSettings = Garletor.TmService.Sdk.Model.RestUpdateSettings;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer
{
    /// <summary>
    /// An implementation of ITranslationMemoryAdministrationClientWithSubsegmentSupport which uses the REST API.
    /// 
    /// </summary>
    internal class InternalRestClient : ITranslationMemoryAdministrationClientWithSubsegmentSupport, ISupportRelease
    {

        #region Server Version Check Variables

        /// <summary>
        /// Server version 2.11.6 is the threshold for SupportsCharacterWidthPenalty. The three
        /// parts are compared in order, so 2.12.0 and 3.0 qualify while 2.11.5 does not.
        /// </summary>
        internal const int MinTMServiceMajorVerionNeededForPenalties = 2;
        internal const int MinTMServiceMinorVerionNeededForPenalties = 11;
        internal const int MinTMServiceBuildVerionNeededForPenalties = 6;
        /// <summary>
        /// Major and minor parts of the translation-and-analysis threshold.
        /// SupportsTranslationAndAnalysisService compares the major part against a literal 2 and
        /// the minor part against the constant, so 2.13 or later, or any 3.x, passes.
        /// </summary>
        internal const int MinTMServiceMajorVersionNeededForTranslateAndAnalyse = 2;
        internal const int MinTMServiceMinorVersionNeededForTranslateAndAnalyse = 13;
        private const string RequiredVersion_BatchEditTask = "2.24.7";

        #endregion Server Version Check Variables

        private readonly RestVersionInfo _serverVersions;
        /// <summary>
        /// Every REST call goes through this client. The second and third constructors set it; the
        /// base-address-only constructor does not.
        /// </summary>
        protected ITmServiceRestClient _client;
        /// <summary>
        /// Converts translation units to and from BCM documents for every request and reply that
        /// carries units.
        /// </summary>
        protected IBcmToTransUnitConverter _bcmToTransUnitConverter;


        /// <summary>
        /// Only resolves the server versions, through RestServerVersionCache for the given base
        /// address. The third constructor chains here before it builds the client.
        /// </summary>
        internal InternalRestClient(string baseAddress)
        {
            _serverVersions = RestServerVersionCache.GetApplicationServerVersions(baseAddress);
        }

        /// <summary>
        /// Takes a ready client, version info and converter exactly as given, with no cache lookup,
        /// so all version-gated behaviour follows versionInfo.
        /// </summary>
        internal InternalRestClient(ITmServiceRestClient restClient, RestVersionInfo versionInfo, IBcmToTransUnitConverter bcmToTransUnitConverter)
        {
            _client = restClient;
            _serverVersions = versionInfo;
            _bcmToTransUnitConverter = bcmToTransUnitConverter;
        }

        /// <summary>
        /// The chained constructor fills _serverVersions first. Then the creator's settings are
        /// read and a client is built for the same base address.
        /// </summary>
        internal InternalRestClient(string baseAddress, ITmServiceRestClientCreator restClientCreator, IBcmToTransUnitConverter bcmToTransUnitConverter) : this(baseAddress)
        {
            var clientSettings = restClientCreator.GetClientSettings();
            _client = restClientCreator.CreateRestClient(baseAddress, clientSettings);
            _bcmToTransUnitConverter = bcmToTransUnitConverter;
        }


        /// <summary>
        /// Resolves the owning organization id from the resource group path and sends the new
        /// server, including its credentials. The server-assigned id is then written onto both
        /// UniqueId and Id of the same entity, which is returned.
        /// </summary>
        public DatabaseServerEntity CreateDatabaseServer(DatabaseServerEntity databaseServer, string resourceGroupPath)
        {
            var orgId = _client.GetOrganizationIdFromPath(resourceGroupPath);
            var restDatabaseServer = new RestDatabaseServer
            {
                Name = databaseServer.Name,
                Description = databaseServer.Description,
                Host = databaseServer.ServerName,
                UserName = databaseServer.UserName,
                Password = databaseServer.Password,
                OwnerId = orgId,
                Location = resourceGroupPath
            };
            var databaseServerResult = _client.CreateDatabaseServer(restDatabaseServer);

            databaseServer.UniqueId = databaseServerResult.DatabaseServerId;
            databaseServer.Id = new ItemIdentity(databaseServerResult.DatabaseServerId);

            return databaseServer;
        }

        /// <summary>
        /// Makes a single request with the arguments 25 and 0, the same page size and offset
        /// pattern that GetContainersByDatabaseServerId loops over. Only that one page is converted
        /// into entities.
        /// </summary>
        public DatabaseServerEntity[] GetDatabaseServers()
        {
            var databaseServers = _client.GetDatabaseServers(25, 0);
            var databaseEntities = new List<DatabaseServerEntity>();
            databaseEntities.AddRange(databaseServers.Select(EntityConverters.BuildDatabaseServerEntity));
            return databaseEntities.ToArray();
        }

        public DatabaseServerEntity GetDatabaseServerById(ItemIdentity databaseServerId)
        {
            // The identity's Value must box a Guid. The unboxing cast throws InvalidCastException
            // for any other type and NullReferenceException for null; the same holds for every
            // (Guid) cast on an ItemIdentity in this class.
            return GetDatabaseServerByUniqueId((Guid)databaseServerId.Value);
        }

        public DatabaseServerEntity GetDatabaseServerByUniqueId(Guid databaseServerId)
        {
            var databaseServer = _client.GetDatabaseServer(databaseServerId);
            return EntityConverters.BuildDatabaseServerEntity(databaseServer);
        }

        public DatabaseServerEntity GetDatabaseServerByPath(string path)
        {
            // Resolves the path to an id string for the TMDBSERVER resource type, then loads the
            // server by that id. Guid.Parse throws FormatException when the returned string is not
            // a Guid.
            var uniqueId = _client.GetResourceIdFromPath(path, "TMDBSERVER");
            return GetDatabaseServerByUniqueId(Guid.Parse(uniqueId));
        }

        public DatabaseServerEntity UpdateDatabaseServer(DatabaseServerEntity databaseServer)
        {
            // Builds the full model from the entity, including credentials and the parent path as
            // Location. UniqueId.Value throws when the entity has no id yet. Nothing from the call
            // is copied back, so the input entity is returned as it was.
            var databaseServerModel = new RestDatabaseServer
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
            _client.UpdateDatabaseServer(databaseServerModel);

            return databaseServer;
        }

        public void DeleteDatabaseServer(ItemIdentity databaseServer)
        {
            _client.DeleteDatabaseServer((Guid)databaseServer.Value);
        }

        public ContainerEntity CreateContainer(ContainerEntity container, string resourceGroupPath)
        {
            // Follows the same pattern as CreateDatabaseServer. The database server is taken from
            // the reference's foreign key, which must hold a Guid.
            var orgId = _client.GetOrganizationIdFromPath(resourceGroupPath);
            var restContainer = new RestContainer
            {
                DisplayName = container.Name,
                DatabaseServerId = (Guid)container.DatabaseServer.ForeignKey.Value,
                DatabaseName = container.DatabaseName,
                OwnerId = orgId,
                Location = resourceGroupPath
            };
            var result = _client.CreateContainer(restContainer);

            // The server supplies the id, the location and the owner. An empty or null OwnerId
            // becomes Guid.Empty instead of reaching Guid.Parse.
            container.UniqueId = result.ContainerId;
            container.Id = new ItemIdentity(result.ContainerId);
            container.ParentResourceGroupPath = result.Location;
            container.ResourceGroupId = !string.IsNullOrEmpty(result.OwnerId) ? Guid.Parse(result.OwnerId) : Guid.Empty;

            return container;
        }

        public ContainerEntity[] GetContainersByDatabaseServerId(ItemIdentity databaseServerId)
        {
            var containers = new List<ContainerEntity>();
            var restContainers = new List<RestContainer>();
            // Pages through all containers, asking for 25 at an offset equal to the number
            // gathered so far; a page shorter than 25 ends the loop. For 60 containers the offsets
            // are 0, 25 and 50, and the last page returns 10. When the total is an exact multiple
            // of 25, one more request returns an empty page.
            List<RestContainer> page;
            do
            {
                page = _client.GetContainers(25, restContainers.Count).ToList();
                restContainers.AddRange(page);
            } while (page.Count == 25);
            foreach (var restContainer in restContainers)
            {
                // Filtering by database server happens on the client, over all the containers
                // returned by the paged requests above.
                if (databaseServerId.Equals(new ItemIdentity(restContainer.DatabaseServerId)))
                {
                    containers.Add(EntityConverters.BuildContainerEntity(restContainer));
                }
            }
            return containers.ToArray();
        }

        public ContainerEntity[] GetContainers()
        {
            var containers = new List<ContainerEntity>();
            // A single request with 25 and 0, unlike the paged loop in
            // GetContainersByDatabaseServerId.
            var restContainers = _client.GetContainers(25, 0);
            containers.AddRange(restContainers.Select(EntityConverters.BuildContainerEntity));
            return containers.ToArray();
        }

        public ContainerEntity GetContainerById(ItemIdentity containerId)
        {
            return GetContainerByUniqueId((Guid)containerId.Value);
        }

        public ContainerEntity GetContainerByUniqueId(Guid containerId)
        {
            var restContainer = _client.GetContainer(containerId);
            return EntityConverters.BuildContainerEntity(restContainer);
        }

        public ContainerEntity GetContainerByPath(string path)
        {
            var uniqueId = _client.GetResourceIdFromPath(path, "TMCONTAINER");
            return GetContainerByUniqueId(Guid.Parse(uniqueId));
        }

        public ContainerEntity UpdateContainer(ContainerEntity container)
        {
            // Sends the id, name, database server, database name and owner, but not Location,
            // which CreateContainer does set. UniqueId.Value and the foreign key cast throw when
            // those are unset.
            var containerModel = new RestContainer
            {
                ContainerId = container.UniqueId.Value,
                DisplayName = container.Name,
                DatabaseServerId = (Guid)container.DatabaseServer.ForeignKey.Value,
                DatabaseName = container.DatabaseName,
                OwnerId = container.ResourceGroupId.ToString()
            };
            _client.UpdateContainer(containerModel);
            return container;
        }

        public void DeleteContainer(ItemIdentity id)
        {
            _client.DeleteContainer((Guid)id.Value);
        }

        public PagedTranslationMemoryEntities GetTranslationMemoriesByQuery(TranslationMemoryEntityQuery query)
        {
            var translationMemories = new List<TranslationMemoryEntity>();
            // The query's Index and Size become Skip and Top, and IsProject decides whether
            // project TMs are included.
            var queryModel = new TranslationMemoryQuery { Top = query.Size, Skip = query.Index, IncludeProjectTms = query.IsProject };

            // Servers from 2.6 on filter by resource group path, optionally including
            // sub-locations. Older servers filter by owner id only, so the path and the child flag
            // are not sent to them.
            if (SupportsTranslationMemoryLocation)
            {
                queryModel.IncludeSubLocations = query.IncludeChildResourceGroups;
                queryModel.Location = query.ResourceGroupPath;
            }
            else
            {
                queryModel.OwnerId = query.OwnerId;
            }

            // Fill the source and target language codes to the paged query model
            if (query.SourceLanguageCodes != null && query.SourceLanguageCodes.Any())
            {
                List<string> sourceCodes = new List<string>();
                foreach (string code in query.SourceLanguageCodes)
                {
                    sourceCodes.Add(code.ToLower());
                }
                queryModel.SourceLanguageCodes = sourceCodes.ToArray();
            }

            if (query.TargetLanguageCodes != null && query.TargetLanguageCodes.Any())
            {
                List<string> targetCodes = new List<string>();
                foreach (string code in query.TargetLanguageCodes)
                {
                    targetCodes.Add(code.ToLower());
                }
                queryModel.TargetLanguageCodes = targetCodes.ToArray();
            }

            var pagedRestTranslationMemories = _client.GetTranslationMemories(queryModel);

            foreach (var restTranslationMemory in pagedRestTranslationMemories.Items)
            {
                // Each template is wrapped as a reference holding only its id, so no template
                // request is made per TM.
                translationMemories.Add(EntityConverters.CreateTranslationMemoryEntity(restTranslationMemory, new ItemReference<LanguageResourceTemplateEntity>(restTranslationMemory.LanguageResourceTemplateId), new ItemReference<FieldGroupTemplateEntity>(restTranslationMemory.FieldTemplateId)));
            }

            var tmEntities = translationMemories.ToArray();
            // The page reports Index 0 and a Size equal to the number of entities in this reply.
            // TotalEntities takes the Count reported by the server.
            return new PagedTranslationMemoryEntities { Index = 0, Size = tmEntities.Length, TotalEntities = pagedRestTranslationMemories.Count, TranslationMemoryEntities = tmEntities };
        }

        public TranslationMemoryEntity[] GetTranslationMemories()
        {
            var translationMemories = new List<TranslationMemoryEntity>();
            // Passes false to the client and converts every returned TM, with template references
            // holding ids only, as in the paged query.
            var restTranslationMemories = _client.GetTranslationMemories(false);

            foreach (var restTranslationMemory in restTranslationMemories)
            {
                translationMemories.Add(
                    EntityConverters.CreateTranslationMemoryEntity(restTranslationMemory,
                        new ItemReference<LanguageResourceTemplateEntity>(
                            restTranslationMemory.LanguageResourceTemplateId),
                        new ItemReference<FieldGroupTemplateEntity>(
                            restTranslationMemory.FieldTemplateId)));
            }
            return translationMemories.ToArray();
        }

        public TranslationMemoryEntity GetTranslationMemoryById(ItemIdentity id, string[] relationships)
        {
            return GetTranslationMemoryByUniqueId((Guid)id.Value, relationships);
        }

        public TranslationMemoryEntity GetTranslationMemoryByUniqueId(Guid uniqueId, string[] relationships)
        {
            var tm = _client.GetTranslationMemory(uniqueId);
            // Templates are fetched only when their name appears in relationships; otherwise the
            // reference carries just the id. With relationships { "FieldGroupTemplate" }, one
            // extra request loads the field template while the language resource template stays an
            // id. A null relationships array fetches nothing extra.
            var fieldGroupTemplateref = relationships != null && relationships.Contains("FieldGroupTemplate") ? new ItemReference<FieldGroupTemplateEntity>(GetFieldGroupTemplateByUniqueId(tm.FieldTemplateId)) : new ItemReference<FieldGroupTemplateEntity>(tm.FieldTemplateId);
            var langResourceTemplateref = relationships != null && relationships.Contains("LanguageResourceTemplate") ? new ItemReference<LanguageResourceTemplateEntity>(GetLanguageResourceTemplateByUniqueId(tm.LanguageResourceTemplateId)) : new ItemReference<LanguageResourceTemplateEntity>(tm.LanguageResourceTemplateId);

            var tmEntity = EntityConverters.CreateTranslationMemoryEntity(tm, langResourceTemplateref, fieldGroupTemplateref);

            return tmEntity;
        }

        public TranslationMemoryEntity GetTranslationMemoryByPath(string path, string[] relationships)
        {
            // Any exception while resolving the path makes this return null. Exceptions from the
            // TM fetch that follows are not caught.
            string uniqueId;
            try
            {
                uniqueId = _client.GetResourceIdFromPath(path, "TM");
            }
            catch (Exception)
            {
                return null;
            }
            return GetTranslationMemoryByUniqueId(Guid.Parse(uniqueId), relationships);
        }

        public TranslationMemoryEntity CreateTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string resourceGroupPath)
        {
            var orgId = _client.GetOrganizationIdFromPath(resourceGroupPath);
            // Templates are handled before the TM. A dirty template without an Id is created under
            // the same resource group path, a dirty one with an Id is updated, and a clean one is
            // left alone. Only then is the TM model built, and building it casts each template's
            // foreign key to Guid.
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

            var restTranslationMemory = ToRestTranslationMemory(translationMemoryEntity, orgId, resourceGroupPath);
            var result = _client.CreateTranslationMemory(restTranslationMemory);

            // The creation date and the id, in both Id and UniqueId, come from the server's reply.
            translationMemoryEntity.CreationDate = result.CreatedOn;
            translationMemoryEntity.Id = new ItemIdentity(result.TranslationMemoryId);
            translationMemoryEntity.UniqueId = result.TranslationMemoryId;

            return translationMemoryEntity;
        }

        private RestTextContextMatchType GetRestTextContextMatchType(TextContextMatchType? type)
        {
            // Casts through the underlying integer, so the two enums must share numeric values. A
            // null argument throws InvalidOperationException at .Value, which means every TM sent
            // must carry a TextContextMatchType.
            return (RestTextContextMatchType)type.Value;
        }

        internal RestTranslationMemory ToRestTranslationMemory(TranslationMemoryEntity translationMemoryEntity, string orgId, string resourceGroupPath)
        {
            // Create and update share this mapping. For a new entity UniqueId is null, so
            // Guid.Empty is sent as the TM id.
            var restTranslationMemory = new RestTranslationMemory
            {
                TranslationMemoryId = translationMemoryEntity.UniqueId.GetValueOrDefault(),
                Name = translationMemoryEntity.Name,
                Description = translationMemoryEntity.Description,
                Location = resourceGroupPath,
                Copyright = translationMemoryEntity.Copyright,
            };

            restTranslationMemory.LanguageDirections =
                translationMemoryEntity.LanguageDirections.Select(ld => new RestLanguageDirection() { Source = ld.SourceCultureName, Target = ld.TargetCultureName }).ToList();

            // Index and recognizer settings are sent as their ToString text.
            restTranslationMemory.FuzzyIndexes = translationMemoryEntity.FuzzyIndexes.ToString();
            restTranslationMemory.Recognizers = translationMemoryEntity.Recognizers.ToString();
            restTranslationMemory.OwnerId = orgId;
            // The container, field template and language resource template foreign keys must all
            // hold Guids; a null or non-Guid key throws during the cast.
            restTranslationMemory.ContainerId = (Guid)translationMemoryEntity.Container.ForeignKey.Value;
            restTranslationMemory.FieldTemplateId = (Guid)translationMemoryEntity.FieldGroupTemplate.ForeignKey.Value;
            restTranslationMemory.LanguageResourceTemplateId = (Guid)translationMemoryEntity.LanguageResourceTemplate.ForeignKey.Value;
            restTranslationMemory.TextContextMatchType = GetRestTextContextMatchType(translationMemoryEntity.TextContextMatchType);

            // Any unset tuning value is sent as 0 through GetValueOrDefault.
            restTranslationMemory.FuzzyIndexTuningSettings = new RestFuzzyIndexTuningSettings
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

            // When the entity has no flags, BreakOnTag is sent for word counting and NoFlags for
            // tokenizing.
            restTranslationMemory.WordCountFlags = translationMemoryEntity.WordCountFlags?.ToString() ?? WordCountFlags.BreakOnTag.ToString();
            restTranslationMemory.TokenizerFlags = translationMemoryEntity.TokenizerFlags?.ToString() ?? TokenizerFlags.NoFlags.ToString();
            // Only a project TM (IsProjectTranslationMemory true) gets an IsProjectTm metadata
            // item with Value true. False or null sends null metadata rather than an empty list.
            restTranslationMemory.Metadata = translationMemoryEntity.IsProjectTranslationMemory == true ? new List<RestMetadataItem>() { new RestMetadataItem() { Key = "IsProjectTm", Value = true } } : null;

            return restTranslationMemory;
        }

        public TranslationMemoryEntity UpdateTranslationMemory(TranslationMemoryEntity translationMemoryEntity)
        {
            // Handles templates exactly as CreateTranslationMemory does, but under the entity's
            // ParentResourceGroupPath.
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

            // The owner id sent is the entity's ResourceGroupId as a string, not one resolved from
            // the path as in creation.
            var restTranslationMemory = ToRestTranslationMemory(translationMemoryEntity, translationMemoryEntity.ResourceGroupId.ToString(), translationMemoryEntity.ParentResourceGroupPath);

            var result = _client.UpdateTranslationMemory(restTranslationMemory);

            return translationMemoryEntity;
        }

        public void DeleteTranslationMemory(ItemIdentity id)
        {
            _client.DeleteTranslationMemory((Guid)id.Value);
        }

        public LanguageDirectionEntity[] GetLanguageDirectionsByTranslationMemoryId(ItemIdentity id, string[] relationships)
        {
            // Loads the whole TM with null relationships, so no template requests are made, and
            // returns its language directions.
            var translationMemoryEntity = GetTranslationMemoryById(id, null);
            return translationMemoryEntity.LanguageDirections.ToArray();
        }

        public TranslationMemoryEntity[] GetTranslationMemoryByContainerId(ItemIdentity id)
        {
            // Both container lookups make the same request. The names variant only projects Name
            // from the REST items.
            var restTranslationMemories = _client.GetTranslationMemoriesByContainerId((Guid)id.Value);
            return restTranslationMemories.Select(t => EntityConverters.CreateTranslationMemoryEntity(t, new ItemReference<LanguageResourceTemplateEntity>(t.LanguageResourceTemplateId), new ItemReference<FieldGroupTemplateEntity>(t.FieldTemplateId))).ToArray();
        }

        public string[] GetTranslationMemoryNamesByContainerId(ItemIdentity id)
        {
            var restTranslationMemories = _client.GetTranslationMemoriesByContainerId((Guid)id.Value);
            return restTranslationMemories.Select(t => t.Name).ToArray();
        }

        public int DeleteAllTranslationUnits(LanguageDirectionIdentity languageDirectionId)
        {
            // Asks the server to delete from position 0 with a count of int.MaxValue and no
            // filter, so the whole language direction is covered. The server's deleted count is
            // returned.
            return _client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, 0, int.MaxValue, null);
        }

        public bool DeleteTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
        {
            // Returns true only when the server reports exactly one deleted unit. Only the token's
            // numeric Id is sent, not its Guid.
            var result = _client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, new int[] { tuId.Id });
            return result == 1;
        }

        public int DeleteTranslationUnits(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken[] tuIds)
        {
            var result = _client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, tuIds.Select(t => t.Id).ToArray());
            return result;
        }

        public int DeleteTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iterator)
        {
            // From server 2.21.31 on, the filter alone is sent and the server queues the deletion.
            // No count comes back: -1 is returned and the caller's iterator is set to null. Older
            // servers delete one range from PositionFrom of at most MaxCount units under the
            // filter and return the count.
            if (SupportsBatchDeleteTask)
            {
                _client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, iterator.Filter.ToRestFilterExpression());
                iterator = null;
                return -1;
            }
            else
            {
                return _client.DeleteTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, iterator.PositionFrom,
                    iterator.MaxCount, iterator.Filter.ToRestFilterExpression());
            }
        }

        public int EditTranslationUnits(LanguageDirectionIdentity languageDirectionId, EditScript editScript, EditUpdateMode updateMode,
            PersistentObjectToken[] tuIds)
        {
            // Each unit is identified by both its Guid and its numeric Id, and the update mode is
            // converted to the REST enum. The server's count is returned.
            var restEdit = new RestEditTranslationUnits
            {
                EditScript = editScript.ToRestEditScript(),
                UpdateMode = EntityConverters.Convert(updateMode),
                TranslationUnits = tuIds.Select(t => new RestTranslationUnitIdentifer { Guid = t.Guid, Id = t.Id }).ToList()
            };
            var result = _client.EditTranslationUnits(languageDirectionId.TranslationMemoryId,
                languageDirectionId.Source, languageDirectionId.Target,
                restEdit);
            return result;
        }

        public int EditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, EditUpdateMode updateMode, ref RegularIterator iterator)
        {
            // From 2.24.7 on (RequiredVersion_BatchEditTask) the edit is queued with the filter
            // alone; the iterator becomes null and -1 is returned. Older servers edit one batch of
            // MaxCount units starting at the iterator's PositionTo and return the server's count.
            if (SupportsBatchEditTask)
            {
                var restEditTUsFilter = new RestEditTranslationUnitsWithFilter()
                {
                    Filter = iterator.Filter.ToRestFilterExpression(),
                    UpdateMode = EntityConverters.Convert(updateMode),
                    EditScript = editScript.ToRestEditScript()
                };
                _client.QueueEditTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                languageDirectionId.Target, restEditTUsFilter);
                iterator = null;
                return -1;
            }
            else
            {
                var restEdit = new RestEditTranslationUnitsIterated()
                {
                    Count = iterator.MaxCount,
                    EditScript = editScript.ToRestEditScript(),
                    StartTuId = iterator.PositionTo,
                    UpdateMode = EntityConverters.Convert(updateMode),
                    Filter =  iterator.Filter.ToRestFilterExpression()
                };

                var result = _client.EditTranslationUnitsWithIterator(languageDirectionId.TranslationMemoryId,
                                                                languageDirectionId.Source, languageDirectionId.Target,
                                                                restEdit);
                return result;
            }
        }

        public TranslationUnit[] GetDuplicateTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref DuplicateIterator iter)
        {
            // Duplicate positions carry both a TU id and a hash, and they are converted in each
            // direction. The server's counters and positions replace the iterator's, and units are
            // returned only when the reply has a document.
            var restIterator = new RestDuplicateIterator
            {
                Filter = iter.Filter.ToRestFilterExpression(),
                MaxCount = iter.MaxCount,
                PositionFrom = new RestPositionIterator { TuId = iter.PositionFrom.TUId, Hash = iter.PositionFrom.Hash },
                PositionTo = new RestPositionIterator { TuId = iter.PositionTo.TUId, Hash = iter.PositionTo.Hash },
                Forward = iter.Forward,
                MaxScan = iter.MaxScan
            };
            var result = _client.GetDuplicateTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                    languageDirectionId.Target, restIterator);

            // A null reply leaves the iterator unchanged and returns null. A reply with no
            // document also returns null, but it still advances the iterator.
            if (result != null)
            {
                iter.ProcessedTranslationUnits = result.Iterator.ProcessedTranslationUnits;
                iter.ScannedTranslationUnits = result.Iterator.ScannedTranslationUnits;
                iter.PositionFrom = result.Iterator.PositionFrom.Convert();
                iter.PositionTo = result.Iterator.PositionTo.Convert();

                if (result.Document != null)
                {
                    return _bcmToTransUnitConverter.BcmToTranslationUnits(result.Document, false);
                }
            }

            return null;
        }

        public TranslationUnit GetTranslationUnit(LanguageDirectionIdentity languageDirectionId, PersistentObjectToken tuId)
        {
            // Fetches a single unit by position: start is Id - 1 and count is 1, so TU id 42 asks
            // for one unit from position 41. The first converted unit is returned, or null when no
            // document comes back.
            var doc = _client.GetTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, tuId.Id - 1, 1, null);
            if (doc != null)
            {
                return _bcmToTransUnitConverter.BcmToTranslationUnits(doc, false).FirstOrDefault();
            }
            return null;
        }

        public TranslationUnit[] GetTranslationUnits(LanguageDirectionIdentity languageDirectionId, ref RegularIterator iter)
        {
            // The request iterator copies the caller's filter, limits, positions and direction;
            // its counters are left unset here.
            var restIterator = new RestRegularIterator
            {
                Filter = iter.Filter.ToRestFilterExpression(),
                MaxCount = iter.MaxCount,
                PositionFrom = iter.PositionFrom,
                PositionTo = iter.PositionTo,
                Forward = iter.Forward,
                MaxScan = iter.MaxScan
            };

            RestRegularIteratorResult result;

            // Servers below 2.0 have only the position-and-count endpoint, which returns a bare
            // document. That document is wrapped with the request iterator, so on this path the
            // positions and counters copied back below are the ones that were sent.
            if (!SupportsTmServiceVersionTwo)
            {
                Document document = _client.GetTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                languageDirectionId.Target, iter.PositionFrom, iter.MaxCount, iter.Filter.ToRestFilterExpression());
                result = new RestRegularIteratorResult { Document = document, Iterator = restIterator };
            }
            else
            {
                result = _client.GetTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, restIterator);
            }

            if (result != null)
            {
                iter.ProcessedTranslationUnits = result.Iterator.ProcessedTranslationUnits;
                iter.ScannedTranslationUnits = result.Iterator.ScannedTranslationUnits;
                iter.PositionFrom = result.Iterator.PositionFrom;
                iter.PositionTo = result.Iterator.PositionTo;
         
                if (result.Document != null)
                {
                    return _bcmToTransUnitConverter.BcmToTranslationUnits(result.Document, false);
                }
            }

            return null;
        }

        public int GetTuCount(LanguageDirectionIdentity languageDirectionId)
        {
            return _client.GetTuCount(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target);
        }

        public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(LanguageDirectionIdentity languageDirectionId, EditScript editScript, ref RegularIterator iterator)
        {
            // Previews an edit over one batch: MaxCount units from the iterator's PositionTo under
            // its filter. Only the counters are copied back, not the positions. The previewed
            // units are returned when a document comes back.
            var restEdit = new RequestPreviewEditTranslationUnits()
            {
                EditScript = editScript.ToRestEditScript(),
                Count = iterator.MaxCount,
                StartTuId = iterator.PositionTo,
                Filter = iterator.Filter.ToRestFilterExpression()
            };
            var result = _client.EditTranslationUnitsWithPreview(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, restEdit);

            if (result != null)
            {
                iterator.ProcessedTranslationUnits = result.Iterator.ProcessedTranslationUnits;
                iterator.ScannedTranslationUnits = result.Iterator.ScannedTranslationUnits;

                if (result.Document != null)
                {
                    return _bcmToTransUnitConverter.BcmToTranslationUnits(result.Document, false);
                }
            }

            return null;
        }

        public ImportResult[] UpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, bool[] mask)
        {
            // Updates by id within the TM and sends the mask with the document. One ImportResult
            // is returned per server result.
            Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);
            var result = _client.UpdateTranslationUnits(languageDirectionId.TranslationMemoryId,
                new RestUpdateBcmTranslationUnitUsingId { Document = doc, Mask = mask });

            return result.Select(EntityConverters.ToImportResult).ToArray();
        }

        public ImportResult[] AddOrUpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus,
                                                   int[] previousTranslationHashes, ImportSettings settings)
        {
            return AddOrUpdateTranslationUnitsMasked(languageDirectionId, tus, previousTranslationHashes, settings, null);
        }

        public ImportResult[] AddOrUpdateTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus,
                                                   int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
        {
            // The document is built first so the previous translation hashes can be stamped into
            // it before it is sent.
            Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);

            // Additonal check for the translation origin hash
            AddPreviousTranslationHashes(previousTranslationHashes, doc);

            var restUpdate = new RestUpdateBcmTranslationUnitUsingHash()
            {
                Document = doc,
                Settings = settings.ToRestUpdateSettings(),
                Mask = mask
            };

            var result = _client.AddOrUpdateTranslationUnits(languageDirectionId.TranslationMemoryId, restUpdate);

            var importResults = result.Select(EntityConverters.ToImportResult).ToArray();
            // The reply is returned as it is when there is no mask, when it already has one entry
            // per unit, or when its length differs from the number of true mask entries. Otherwise
            // it holds results only for the units masked in, and they are spread back to mask
            // positions: mask [true, false, true] with results [r0, r1] gives [r0, null, r1].
            if (mask == null || importResults == null || importResults.Length == tus.Length || importResults.Length != mask.Count(m => m))
            {
                return importResults;
            }

            var importResultsMasked = new ImportResult[mask.Length];
            var j = 0;
            for (var i = 0; i < mask.Length; i++)
            {
                if (mask[i])
                {
                    importResultsMasked[i] = importResults[j];
                    j++;
                }
                else
                {
                    importResultsMasked[i] = null;
                }
            }
            return importResultsMasked;
        }

        private static void AddPreviousTranslationHashes(int[] previousTranslationHashes, Document doc)
        {
            // Pairs hash i with the first segment pair of paragraph unit i in the document's first
            // file. The converter must therefore produce paragraph units in TU order, with at
            // least as many units as there are hashes. The hash goes on the target's translation
            // origin, or on the source's when there is no target, and the origin is created when
            // missing. The value is the int's decimal string.
            for (var i = 0; i < previousTranslationHashes.Length; i++)
            {
                var segmentPair = doc.Files[0].ParagraphUnits[i].SegmentPairs.FirstOrDefault();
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

        public ImportResult AddTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu, ImportSettings settings)
        {
            // Sends a one-unit document and returns the first result, or null when the server
            // returns none.
            Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(new[] { tu });
            var restImport = new RestBcmTranslationUnit()
            {
                Document = doc,
                Settings = settings.ToRestImportSettings()
            };

            var result = _client.AddTranslationUnits(languageDirectionId.TranslationMemoryId, restImport);
            return result.Select(EntityConverters.ToImportResult).FirstOrDefault();
        }

        public ImportResult[] AddTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings)
        {
            Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);
            var restImport = new RestBcmTranslationUnit()
            {
                Document = doc,
                Settings = settings.ToRestImportSettings()
            };

            var result = _client.AddTranslationUnits(languageDirectionId.TranslationMemoryId, restImport);
            return result.Select(EntityConverters.ToImportResult).ToArray();
        }

        public ImportResult[] AddTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus, ImportSettings settings, bool[] mask)
        {
            Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);
            var restImport = new RestBcmTranslationUnit()
            {
                Document = doc,
                Settings = settings.ToRestImportSettings(),
                Mask = mask
            };

            // Unlike AddOrUpdateTranslationUnitsMasked, the results are not spread back over the
            // mask. The server's list is returned in its own order and length.
            var result = _client.AddTranslationUnits(languageDirectionId.TranslationMemoryId, restImport);
            return result.Select(EntityConverters.ToImportResult).ToArray();
        }

        public SearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, Segment segment)
        {
            // Wraps the segment in a one-element array and returns the first result, or null when
            // none come back.
            return SearchSegments(languageDirectionId, settings, new[] { segment }).FirstOrDefault();
        }

        private static TranslationUnit CreateTu(SearchSettings settings, Segment segment)
        {
            TranslationUnit tu;
            // For target concordance the segment becomes the target with no source. Every other
            // mode puts it in the source with no target.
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
            var tus = segments.Select(s => CreateTu(settings, s)).ToArray();
            Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);

            // When the converted document has no target language, it takes the direction's target
            // code so that the request names both languages.
            if (string.IsNullOrEmpty(doc.TargetLanguageCode))
            {
                doc.TargetLanguageCode = languageDirectionId.Target;
            }

            var documentSearch = new RestDocumentSearch()
            {
                SearchDocument = doc,
                Settings = settings.ToRestSearchSettings(IsAsianLanguage(doc.SourceLanguageCode), SupportsCharacterWidthPenalty),
                Mask = mask
            };

            var result = _client.DocumentSearch(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                languageDirectionId.Target, documentSearch);

            return result.Select(r => r.ToCoreSearchResults(_bcmToTransUnitConverter)).ToArray();
        }

        public SearchResults SearchText(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, string segment)
        {
            RestSearchResults result;
            // Plain searches use the text search endpoint. Concordance searches use the
            // concordance endpoint, with a flag set when the mode is target concordance. With no
            // document here, the Asian-language check uses the direction's source code.
            if (!settings.IsConcordanceSearch)
            {
                var textSearch = new RestTextSearch()
                {
                    SearchText = segment,
                    Settings = settings.ToRestSearchSettings(IsAsianLanguage(languageDirectionId.Source), SupportsCharacterWidthPenalty)
                };

                result = _client.TextSearch(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target, textSearch);
            }
            else
            {
                var concordanceSearch = new RestConcordanceSearch()
                {
                    SearchText = segment,
                    IsTargetConcordanceSearch = settings.Mode == SearchMode.TargetConcordanceSearch,
                    Settings = settings.ToRestConcordanceSearchSettings(IsAsianLanguage(languageDirectionId.Source), SupportsCharacterWidthPenalty)
                };

                result = _client.ConcordanceSearch(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                     languageDirectionId.Target, concordanceSearch);
            }

            return result.ToCoreSearchResults(_bcmToTransUnitConverter);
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
            var doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);

            if (string.IsNullOrEmpty(doc.TargetLanguageCode))
            {
                doc.TargetLanguageCode = languageDirectionId.Target;
            }

            var documentSearch = new RestDocumentSearch()
            {
                SearchDocument = doc,
                Settings = settings.ToRestSearchSettings(IsAsianLanguage(doc.SourceLanguageCode), SupportsCharacterWidthPenalty),
                Mask = mask
            };

            var result = _client.DocumentSearch(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                languageDirectionId.Target, documentSearch);

            return result.Select(r => r.ToCoreSearchResults(_bcmToTransUnitConverter)).ToArray();
        }

        public List<SubsegmentMatchType> SupportedSubsegmentMatchTypes(LanguageDirectionIdentity languageDirectionId)
        {
            // Returns null for every language direction, and no REST call is made.
            return null;
        }

        public SubsegmentSearchResultsCollection SubsegmentSearchSegment(LanguageDirectionIdentity languageDirectionId, SubsegmentSearchSettings settings, Segment segment)
        {
            var result = SubsegmentSearchSegments(languageDirectionId, settings, new[] { segment });
            // A null from SubsegmentSearchSegments is passed on as null; that happens for servers
            // below 2.0.
            if (result == null)
            {
                return null;
            }

            return result.FirstOrDefault();
        }

        public SubsegmentSearchResultsCollection[] SubsegmentSearchSegments(LanguageDirectionIdentity languageDirectionId, SubsegmentSearchSettings settings, Segment[] segments)
        {
            // Subsegment search needs a 2.x or later server. Older servers get null rather than an
            // exception.
            if (!SupportsSubsegmentSearches)
            {
                return null;
            }

            var tus = segments.Select(s => CreateTu(settings, s)).ToArray();
            Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);

            if (string.IsNullOrEmpty(doc.TargetLanguageCode))
            {
                doc.TargetLanguageCode = languageDirectionId.Target;
            }

            // Only the subsegment settings are sent here, without the Asian-language or penalty
            // flags used by the regular searches.
            var documentSearch = new RestSubsegmentSearch()
            {
                SearchDocument = doc,
                Settings = settings.ToRestSubsegmentSearchSettings()
            };

            var result = _client.SubsegmentSegmentSearch(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                languageDirectionId.Target, documentSearch);

            return result.Select(r => r.ToCoreSubsegmentSearchResultsCollection(_bcmToTransUnitConverter)).ToArray();
        }

        public SegmentAndSubsegmentSearchResults SearchSegment(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment segment)
        {
            var result = SearchSegmentsMasked(languageDirectionId, settings, subsegmentSettings, condition, new[] { segment }, null);
            // The null-conditional keeps a null from a pre-2.0 server from throwing.
            return result?.FirstOrDefault();
        }

        public SegmentAndSubsegmentSearchResults[] SearchSegments(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment[] segments)
        {
            return SearchSegmentsMasked(languageDirectionId, settings, subsegmentSettings, condition, segments, null);
        }

        public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment[] segments, bool[] mask)
        {
            if (!SupportsSubsegmentSearches)
            {
                return null;
            }

            var tus = segments.Select(s => CreateTu(settings, s)).ToArray();
            Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);

            if (string.IsNullOrEmpty(doc.TargetLanguageCode))
            {
                doc.TargetLanguageCode = languageDirectionId.Target;
            }

            // Regular settings, subsegment settings and the match condition travel in one request
            // together with the mask. Each reply entry becomes a combined segment and subsegment
            // result.
            var documentSearch = new RestSubsegmentDocumentSearch()
            {
                SearchDocument = doc,
                Settings = settings.ToRestSearchSettings(IsAsianLanguage(doc.SourceLanguageCode), SupportsCharacterWidthPenalty),
                SubsegmentSettings = subsegmentSettings.ToRestSubsegmentSearchSettings(),
                Condition =  condition.Convert(),
                Mask = mask
            };

            var result = _client.SubsegmentDocumentSearch(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                languageDirectionId.Target, documentSearch);

            return result.Select(r => r.ToCoreSegmentAndSubsegmentSearchResults(_bcmToTransUnitConverter)).ToArray();
        }

        public SegmentAndSubsegmentSearchResults SearchTranslationUnit(LanguageDirectionIdentity languageDirectionId,
            SearchSettings settings, SubsegmentSearchSettings subsegmentSettings,
            SubsegmentSearchCondition condition, TranslationUnit translationUnit)
        {
            var result = SearchTranslationUnitsMasked(languageDirectionId, settings, subsegmentSettings, condition,
                    new[] { translationUnit }, null);

            return result?.FirstOrDefault();
        }

        public SegmentAndSubsegmentSearchResults[] SearchTranslationUnits(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] translationUnits)
        {
            return SearchTranslationUnitsMasked(languageDirectionId, settings, subsegmentSettings, condition, translationUnits, null);
        }

        public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(LanguageDirectionIdentity languageDirectionId, SearchSettings settings, SubsegmentSearchSettings subsegmentSearchSettings, SubsegmentSearchCondition subsegmentSearchCondition, TranslationUnit[] translationUnits, bool[] mask)
        {
            if (!SupportsSubsegmentSearches)
            {
                return null;
            }

            // Same request as SearchSegmentsMasked, except that the caller's units are converted
            // directly instead of being built from segments.
            var doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(translationUnits);

            if (string.IsNullOrEmpty(doc.TargetLanguageCode))
            {
                doc.TargetLanguageCode = languageDirectionId.Target;
            }

            var documentSearch = new RestSubsegmentDocumentSearch()
            {
                SearchDocument = doc,
                Settings = settings.ToRestSearchSettings(IsAsianLanguage(doc.SourceLanguageCode), SupportsCharacterWidthPenalty),
                SubsegmentSettings = subsegmentSearchSettings.ToRestSubsegmentSearchSettings(),
                Condition = subsegmentSearchCondition.Convert(),
                Mask = mask
            };

            var result = _client.SubsegmentDocumentSearch(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                languageDirectionId.Target, documentSearch);

            return result.Select(r => r.ToCoreSegmentAndSubsegmentSearchResults(_bcmToTransUnitConverter)).ToArray();
        }

        public ImportResult UpdateTranslationUnit(LanguageDirectionIdentity languageDirectionId, TranslationUnit tu)
        {
            // Uses First rather than FirstOrDefault, so an empty server reply throws
            // InvalidOperationException.
            return UpdateTranslationUnits(languageDirectionId, new TranslationUnit[] { tu }).First();
        }

        public ImportResult[] UpdateTranslationUnits(LanguageDirectionIdentity languageDirectionId, TranslationUnit[] tus)
        {
            Document doc = _bcmToTransUnitConverter.TranslationUnitsToBcm(tus);
            // Updates by id with no mask. Only the TM id is passed, not the source and target
            // codes.
            var result = _client.UpdateTranslationUnits(languageDirectionId.TranslationMemoryId, new RestUpdateBcmTranslationUnitUsingId() { Document = doc });

            return result.Select(EntityConverters.ToImportResult).ToArray();
        }

        public bool ApplyFieldsToTranslationUnit(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite, PersistentObjectToken tuId)
        {
            var result = ApplyFieldsToTranslationUnits(languageDirectionId, values, overwrite,
                new PersistentObjectToken[] { tuId });

            // Returns true only when the server reports exactly one unit changed.
            return result == 1;
        }

        public int ApplyFieldsToTranslationUnits(LanguageDirectionIdentity languageDirectionId, FieldValues values, bool overwrite, PersistentObjectToken[] tuIds)
        {
            // Field values are converted to REST form and Overwrite is passed through. Each unit
            // is identified by its numeric id and its Guid.
            var fieldValues = new RestTuApplyFields
            {
                FieldValues = values.ToRestFieldValues().ToArray(),
                Overwrite = overwrite,
                TuIDs = tuIds.Select(t => new RestTranslationUnitIdentifer { Guid = t.Guid, Id = t.Id }).ToArray()
            };

            var result = _client.ApplyFieldsToTranslationUnits(languageDirectionId.TranslationMemoryId, languageDirectionId.Source,
                                                languageDirectionId.Target, fieldValues);

            return result;
        }

        public FieldEntity[] GetFieldsByGroupId(Guid groupId)
        {
            var restFields = _client.GetFields(groupId);
            var fields = new List<FieldEntity>();

            foreach (var restField in restFields)
            {
                // Both Id and UniqueId come from FieldId. The pick-list collection is created
                // already marked as loaded and filled from the field's values below.
                var field = new FieldEntity
                {
                    Id = new ItemIdentity(restField.FieldId),
                    UniqueId = restField.FieldId,
                    Name = restField.Name,
                    ValueType = EntityConverters.Convert(restField.Type),
                    PickListItems = new ItemCollection<PicklistItemEntity> { IsLoaded = true }
                };
                
                foreach (var picklistItem in restField.Values)
                {
                    var picklistItemEntity = new PicklistItemEntity();
                    picklistItemEntity.Id = new ItemIdentity(picklistItem.Id);
                    picklistItemEntity.UniqueId = picklistItem.Id;
                    picklistItemEntity.Name = picklistItem.Name;
                    field.PickListItems.Add(picklistItemEntity);
                }
                fields.Add(field);
            }
            return fields.ToArray();
        }

        public FieldGroupTemplateEntity CreateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate, string resourceGroupPath)
        {
            var orgId = _client.GetOrganizationIdFromPath(resourceGroupPath);
            // New fields and pick-list values are sent with names only, and the server assigns
            // their ids. Only the template's own id is written back, so the fields on the entity
            // keep whatever ids they had.
            var createRestTemplate = new RestFieldTemplate
            {
                Name = fieldGroupTemplate.Name,
                Description = fieldGroupTemplate.Description,
                OwnerId = orgId,
                Location = resourceGroupPath,
                Fields = fieldGroupTemplate.Fields.Select(f => new RestField
                {
                    Name = f.Name,
                    Type = EntityConverters.Convert(f.ValueType),
                    Values = f.PickListItems.Select(p => new RestFieldValueItem
                    {
                        Name = p.Name
                    }).ToList()
                }).ToList(),
                IsTmSpecific = fieldGroupTemplate.IsTmSpecific.GetValueOrDefault()
            };
            var restFieldGroupTemplate = _client.CreateFieldTemplate(createRestTemplate);

            fieldGroupTemplate.Id = new ItemIdentity(restFieldGroupTemplate.FieldTemplateId);
            fieldGroupTemplate.UniqueId = restFieldGroupTemplate.FieldTemplateId;

            return fieldGroupTemplate;
        }

        public FieldGroupTemplateEntity GetFieldGroupTemplateByPath(string path)
        {
            var uniqueId = _client.GetResourceIdFromPath(path, "TMFIELDS");
            return GetFieldGroupTemplateByUniqueId(Guid.Parse(uniqueId));
        }

        public FieldGroupTemplateEntity[] GetFieldGroupTemplates()
        {
            // One request with 25 and 0, passing false as the first argument, the same pattern as
            // GetLanguageResourceTemplates.
            var restFieldTemplates = _client.GetFieldTemplates(false, 25, 0);
            return restFieldTemplates.Select(EntityConverters.CreateFieldGroupTemplateEntity).ToArray();
        }

        public FieldGroupTemplateEntity GetFieldGroupTemplateByUniqueId(Guid uniqueId)
        {
            var restFieldTemplate = _client.GetFieldTemplate(uniqueId);
            return EntityConverters.CreateFieldGroupTemplateEntity(restFieldTemplate);
        }

        public FieldGroupTemplateEntity UpdateFieldGroupTemplate(FieldGroupTemplateEntity fieldGroupTemplate)
        {
            // Patches by the template's Id, which must hold a Guid. Every field and pick-list
            // value must already have a UniqueId, because .Value on a null one throws
            // InvalidOperationException. A null IsTmSpecific is sent as false.
            var patchRestTemplate = new RestFieldTemplate
            {
                FieldTemplateId = (Guid)fieldGroupTemplate.Id.Value,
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
                IsTmSpecific = fieldGroupTemplate.IsTmSpecific.GetValueOrDefault()
            };
            _client.PatchFieldTemplate(patchRestTemplate);

            // The ids written back are the ones that were sent, so the entity's identity is
            // unchanged.
            fieldGroupTemplate.Id = new ItemIdentity(patchRestTemplate.FieldTemplateId);
            fieldGroupTemplate.UniqueId = patchRestTemplate.FieldTemplateId;

            return fieldGroupTemplate;
        }

        public void DeleteFieldGroupTemplate(ItemIdentity id)
        {
            _client.DeleteFieldTemplate((Guid)id.Value);
        }

        public void DeleteLanguageResourceTemplate(ItemIdentity id)
        {
            _client.DeleteLanguageResourceTemplate((Guid)id.Value);
        }

        public LanguageResourceEntity[] GetLanguageResourcesByTemplateId(ItemIdentity id)
        {
            var restResources = _client.GetLanguageResources((Guid)id.Value);
            // The converter returns a sequence for each REST resource, and SelectMany flattens
            // them all into one array.
            return restResources.SelectMany(lr =>
                LanguageResourceConverter.CreateLanguageResourceEntity(lr)).ToArray();
        }

        public LanguageResourceTemplateEntity GetLanguageResourceTemplateByUniqueId(Guid uniqueId)
        {
            var restResources = _client.GetLanguageResourceTemplate(uniqueId);
            return LanguageResourceConverter.CreateLanguageResourceTemplateEntity(restResources);
        }

        public LanguageResourceTemplateEntity GetLanguageResourceTemplateByPath(string path)
        {
            var uniqueId = _client.GetResourceIdFromPath(path, "TMLANGRESOURCE");
            return GetLanguageResourceTemplateByUniqueId(Guid.Parse(uniqueId));
        }

        public LanguageResourceTemplateEntity CreateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity, string resourceGroupPath)
        {
            var orgId = _client.GetOrganizationIdFromPath(resourceGroupPath);
            // Resources pass through LanguageResourceConverter.MergeDateTimes before conversion.
            // Any resource whose REST type comes out Unknown is dropped from the request.
            var mergedLanguageResources = LanguageResourceConverter.MergeDateTimes(languageResourceTemplateEntity.LanguageResources);
            var createRestTemplate = new RestLanguageResourceTemplate
            {
                OwnerId = orgId,
                Name = languageResourceTemplateEntity.Name,
                Description = languageResourceTemplateEntity.Description,
                Location = resourceGroupPath,
                LanguageResources = mergedLanguageResources.Select(e => e.Convert(false)).Where(l => l.Type != RestLanguageResourceType.Unknown).ToList(),
                IsTmSpecific = languageResourceTemplateEntity.IsTmSpecific.GetValueOrDefault()
            };

            var restLanguageResourceTemplate = _client.CreateLanguageResourceTemplate(createRestTemplate);
            // orgId must parse as a Guid; otherwise Guid.Parse throws after the template has
            // already been created on the server.
            languageResourceTemplateEntity.ResourceGroupId = Guid.Parse(orgId);
            languageResourceTemplateEntity.Id = new ItemIdentity(restLanguageResourceTemplate.LanguageResourceTemplateId);
            languageResourceTemplateEntity.UniqueId = restLanguageResourceTemplate.LanguageResourceTemplateId;

            // Check if new LanguageResources were created and if so update the entity
            foreach (var langResEntity in languageResourceTemplateEntity.LanguageResources)
            {
                // Matches a returned resource by culture name, ignoring case, and by converted
                // type. SingleOrDefault throws when two returned resources match the same pair,
                // and an entity with no match keeps the Id it had.
                var restLangRes = restLanguageResourceTemplate.LanguageResources.SingleOrDefault(lr =>
                    lr.CultureName.Equals(langResEntity.CultureName,
                        StringComparison.InvariantCultureIgnoreCase) &&
                    langResEntity.Type.Convert() == lr.Type);
                if (restLangRes != null)
                {
                    langResEntity.Id = new ItemIdentity(restLangRes.LanguageResourceId);
                }
            }

            return languageResourceTemplateEntity;
        }

        public LanguageResourceTemplateEntity UpdateLanguageResourceTemplate(LanguageResourceTemplateEntity languageResourceTemplateEntity)
        {
            var mergedLanguageResources = LanguageResourceConverter.MergeDateTimes(languageResourceTemplateEntity.LanguageResources);
            // Patches by UniqueId, without owner or location. Conversion passes true here, where
            // creation passes false.
            var patchRestTemplate = new RestLanguageResourceTemplate
            {
                LanguageResourceTemplateId = languageResourceTemplateEntity.UniqueId.Value,
                Name = languageResourceTemplateEntity.Name,
                Description = languageResourceTemplateEntity.Description,
                LanguageResources = mergedLanguageResources.Select(e => e.Convert(true)).Where(l => l.Type != RestLanguageResourceType.Unknown).ToList(),
                IsTmSpecific = languageResourceTemplateEntity.IsTmSpecific.GetValueOrDefault()
            };
            var restLanguageResourceTemplate = _client.PatchLanguageResourceTemplate(patchRestTemplate);

            // Check if new LanguageResources were created and if so update the entity
            foreach (var langResEntity in languageResourceTemplateEntity.LanguageResources)
            {
                // Only entities still lacking an Id take the server's id, so ids that are already
                // set are never replaced.
                if (langResEntity.Id == null)
                {
                    var restLangRes = restLanguageResourceTemplate.LanguageResources.SingleOrDefault(lr =>
                    lr.CultureName.Equals(langResEntity.CultureName, StringComparison.InvariantCultureIgnoreCase) && langResEntity.Type.Convert() == lr.Type);
                    if (restLangRes != null)
                    {
                        langResEntity.Id = new ItemIdentity(restLangRes.LanguageResourceId);
                    }
                }
            }
            return languageResourceTemplateEntity;
        }

        public LanguageResourceTemplateEntity[] GetLanguageResourceTemplates()
        {
            var restResourceTemplates = _client.GetLanguageResourceTemplates(false, 25, 0);
            return restResourceTemplates.Select(LanguageResourceConverter.CreateLanguageResourceTemplateEntity).ToArray();
        }

        public ImportEntity QueueTranslationMemoryImport(ImportEntity import, string importFileName)
        {
            return QueueTranslationMemoryImport(import, importFileName, false);
        }

        public ImportEntity QueueTranslationMemoryImport(ImportEntity import, string importFileName, bool recomputeFuzzyIndex)
        {
            // Settings are converted, then two extras are set. Statistics recomputation follows
            // recomputeFuzzyIndex, and invalid units are exported whenever an export path is set,
            // whatever its value. The entity is given the server's background task id, which the
            // import lookups later pass to GetBackgroundTask.
            var ids = import.LanguageDirection.Entity.LanguageDirectionIdentity;
            var restImportSettings = import.ImportSettings.ToRestImportSettings();
            restImportSettings.TriggerRecomputeStatistics = recomputeFuzzyIndex;
            restImportSettings.ExportInvalidTranslationUnits = import.ImportSettings.InvalidTranslationUnitsExportPath != null;
            var result = _client.ImportTm(ids.TranslationMemoryId, ids.Source, ids.Target, importFileName, restImportSettings);

            import.Id = new ItemIdentity(result.Id);
            return import;
        }

        public ImportEntity GetTranslationMemoryImportById(ItemIdentity importId)
        {
            // Both import lookups reach the same method, because an import's id and its work item
            // id are the same background task Guid here.
            return GetTranslationMemoryImport((Guid)importId.Value);
        }

        public ImportEntity GetTranslationMemoryImportByWorkItemUniqueId(Guid workItemId)
        {
            return GetTranslationMemoryImport(workItemId);
        }

        private ImportEntity GetTranslationMemoryImport(Guid importId)
        {
            // Reads the import as a background task, and a null task gives null. The queue time is
            // converted to UTC, the status is mapped through ConvertStatusToInt, and every detail
            // message is joined into ErrorMessage.
            var result = _client.GetBackgroundTask(importId);

            if (result == null)
            {
                return null;
            }

            var import = new ImportEntity
            {
                Id = new ItemIdentity(result.Id),
                UniqueId = result.Id,
                ScheduledOperation = new ScheduledOperationEntity
                {
                    WorkItemUniqueId = result.Id,
                    QueuedOn = result.CreatedAt.UtcDateTime,
                    Status = ConvertStatusToInt(result.Status),
                    ErrorMessage = ConcatenateDetails(result)
                }
            };

            if (!result.Details.Any())
            {
                return import;
            }

            // Counts come from the first detail whose status is exactly "Done", compared with
            // case, and whose statistics deserialize from a JSON object. When no detail matches,
            // the counters keep their defaults.
            var doneDetail = result.Details.FirstOrDefault(d => d.Status == "Done" && d.Statistics != null);
            if (doneDetail != null)
            {
                var statistics = doneDetail.Statistics as JObject;
                if (statistics != null)
                {
                    var importStatistics = statistics.ToObject<RestImportStatistics>();

                    if (importStatistics != null)
                    {
                        import.Added = importStatistics.AddedTranslationUnits;
                        import.Bad = importStatistics.BadTranslationUnits;
                        import.Discarded = importStatistics.DiscardedTranslationUnits;
                        import.Errors = importStatistics.Errors;
                        import.Merged = importStatistics.MergedTranslationUnits;
                        import.Overwritten = importStatistics.OverwrittenTranslationUnits;
                        import.Imported = importStatistics.TotalImported;
                        import.Read = importStatistics.TotalRead;
                        import.RawTU = importStatistics.RawTUs;
                    }
                }
            }

            return import;
        }

        public ExportEntity QueueTranslationMemoryExport(ExportEntity export)
        {
            var ids = export.LanguageDirection.Entity.LanguageDirectionIdentity;
            // Queues an export of one language direction under the entity's filter. The task id is
            // stored as the entity's Id, which the export lookups and the download stream rely on.
            var result = _client.ExportTm(ids.TranslationMemoryId, ids.Source, ids.Target, export.FilterExpression.ToRestFilterExpression());

            export.Id = new ItemIdentity(result.Id);
            return export;
        }

        public ExportEntity GetTranslationMemoryExportById(ItemIdentity exportId)
        {
            return GetTranslationMemoryExport((Guid)exportId.Value);
        }

        public ExportEntity GetTranslationMemoryExportByWorkItemUniqueId(Guid workItemId)
        {
            return GetTranslationMemoryExport(workItemId);
        }

        private ExportEntity GetTranslationMemoryExport(Guid exportId)
        {
            // Reads the task the same way as GetTranslationMemoryImport, but a finished detail
            // yields only the exported and processed totals.
            var result = _client.GetBackgroundTask(exportId);

            if (result == null)
            {
                return null;
            }

            var export = new ExportEntity
            {
                Id = new ItemIdentity(result.Id),
                UniqueId = result.Id,
                ScheduledOperation = new ScheduledOperationEntity()
                {
                    WorkItemUniqueId = result.Id,
                    QueuedOn = result.CreatedAt.UtcDateTime,
                    Status = ConvertStatusToInt(result.Status),
                    ErrorMessage = ConcatenateDetails(result)
                }
            };

            if (!result.Details.Any())
            {
                return export;
            }

            var doneDetail = result.Details.FirstOrDefault(d => d.Status == "Done" && d.Statistics != null);

            if (doneDetail != null)
            {
                var statistics = doneDetail.Statistics as JObject;
                if (statistics != null)
                {
                    var exportStatistics = statistics.ToObject<RestExportStatistics>();

                    if (exportStatistics != null)
                    {
                        export.Exported = exportStatistics.TotalExported;
                        export.Processed = exportStatistics.TotalProcessed;
                    }
                }
            }

            return export;
        }

        public Stream GetTranslationMemoryExportDownloadStream(ExportEntity export)
        {
            // The export's Id must be the background task id set by QueueTranslationMemoryExport.
            return _client.GetBackgroundTaskOutput((Guid)export.Id.Value);
        }

        public LicensingInformationEntity GetLicensingRestrictions()
        {
            var restrictions = _client.GetLicensingRestrictions();
            // Maps the translation memory CAL usage and limit to concurrent users, and the TU
            // usage and limit to unit counts.
            var licensingInformation = new LicensingInformationEntity()
            {
                CurrentConcurrentUsers = restrictions.TranslationMemoryCals.InUse,
                MaxConcurrentUsers = restrictions.TranslationMemoryCals.Limit,
                CurrentUnitCount = restrictions.TUs.InUse,
                MaxUnitCount = restrictions.TUs.Limit
            };
            return licensingInformation;
        }

        public void RecomputeFuzzyIndexStatistics(TranslationMemoryEntity translationMemory)
        {
            // Schedules a reindex by the TM's Id, then copies the reindex date and the processed
            // unit count from the reply's statistics onto the entity.
            var result = _client.ScheduleReindexTranslationMemory((Guid) translationMemory.Id.Value);
            translationMemory.LastRecomputeDate = result.Statistics.ReIndexDate;
            translationMemory.LastRecomputeSize = result.Statistics.ProcessedTus;
        }

        public ScheduledOperationEntity ScheduleRecomputeStatistics(ItemIdentity translationMemoryId)
        {
            var result = _client.ScheduleRecomputeStatistics((Guid) translationMemoryId.Value);

            // Unlike the background task lookups, CreatedOn and Details are taken from the reply
            // directly, with Details becoming ErrorMessage.
            var scheduledOperationEntity = new ScheduledOperationEntity()
            {
                WorkItemUniqueId = result.Id,
                QueuedOn = result.CreatedOn,
                Status = ConvertStatusToInt(result.Status),
                ErrorMessage = result.Details
            };
            return scheduledOperationEntity;
        }

        private int ConvertStatusToInt(string status)
        {
            // Lower-cases the status name before matching, so "Done" and "done" both give 256.
            // In-progress and already-executing share 2 * 8 = 16, canceled is 2 * 8 * 8 * 8 =
            // 1024, failed is 4096, queued is 1, and any other name gives 0. A null status throws
            // at ToLower.
            switch (status.ToLower())
            {
                case "queued":
                    return 1;
                case "inprogress":
                case "alreadyexecuting":
                    return 2 * 8;
                case "failed":
                    return 4096;
                case "canceled":
                    return 2 * 8 * 8 * 8;
                case "done":
                    return 256;
                default:
                    return 0;
            }
        }

        public ScheduledOperationEntity ScheduleReindexTranslationMemory(ItemIdentity translationMemoryId)
        {
            var result = _client.ScheduleReindexTranslationMemory((Guid)translationMemoryId.Value);

            var scheduledOperationEntity = new ScheduledOperationEntity()
            {
                WorkItemUniqueId = result.Id,
                QueuedOn = result.CreatedOn,
                Status = ConvertStatusToInt(result.Status),
                ErrorMessage = result.Details
            };
            return scheduledOperationEntity;
        }

        public ScheduledOperationEntity GetScheduledOperation(Guid workItemId)
        {
            // Expects the task to exist: a null reply throws NullReferenceException at result.Id.
            var result = _client.GetBackgroundTask(workItemId);
            var scheduledOperation = new ScheduledOperationEntity()
            {
                WorkItemUniqueId = result.Id,
                QueuedOn = result.CreatedAt.UtcDateTime,
                Status = ConvertStatusToInt(result.Status),
                ErrorMessage = ConcatenateDetails(result)
            };
            return scheduledOperation;
        }

        private static string ConcatenateDetails(RestBackgroundTask result)
        {
            // Joins each detail's messages with ", " and separates the details with newlines; a
            // detail with null messages adds an empty entry. Details [["a","b"], ["c"]] give "a,
            // b", then "c" on the next line.
            return string.Join(Environment.NewLine, result.Details.Select(a => string.Join(", ", a.Details ?? new List<string>())));
        }

        public int UpdateTranslationUnitCount(LanguageDirectionIdentity languageDirectionId)
        {
            // Only returns the server's current count; nothing on the client side is updated.
            return _client.GetTuCount(languageDirectionId.TranslationMemoryId, languageDirectionId.Source, languageDirectionId.Target);
        }

        public bool SupportsSearchForTranslationUnitUsingContainsOperator
        {
            get
            {
                // True for server 2.8 or later, or any major version above 2.
                return TmServiceVersion.Major > 2 || (TmServiceVersion.Major == 2 && TmServiceVersion.Minor >= 8);
            }
        }

        public bool SupportsTranslationMemoryLocation
        {
            get
            {
                // True from 2.6 on. GetTranslationMemoriesByQuery uses it to choose location
                // filtering over owner filtering.
                return TmServiceVersion.Major > 2 || (TmServiceVersion.Major == 2 && TmServiceVersion.Minor >= 6);
            }
        }

        public bool SupportsTranslationAndAnalysisService
        {
            get
            {
                return TmServiceVersion.Major > 2 || (TmServiceVersion.Major == 2 && TmServiceVersion.Minor >= MinTMServiceMinorVersionNeededForTranslateAndAnalyse);
            }
        }

        internal bool SupportsBatchEditTask
        {
            get
            {
                // The required version is parsed on each read and compared as a whole
                // System.Version, unlike the field-by-field checks in the other properties.
                var requiredversion = new Version(RequiredVersion_BatchEditTask);
                return TmServiceVersion.CompareTo(requiredversion) >= 0;
            }
        }

        public bool SupportsBatchDeleteTask
        {
            get
            {
                // Needs 2.21.31 or later: 2.22.0 and 3.0 qualify, while 2.21.30 does not.
                return TmServiceVersion.Major > 2 || (TmServiceVersion.Major == 2 && TmServiceVersion.Minor > 21) || (TmServiceVersion.Major == 2 && TmServiceVersion.Minor == 21 && TmServiceVersion.Build >= 31);
            }
        }

        private bool SupportsSubsegmentSearches
        {
            get
            {
                // Tied to the 2.x threshold. When it is false, every subsegment and combined
                // search method returns null.
                return SupportsTmServiceVersionTwo;
            }
        }

        private bool SupportsTmServiceVersionTwo
        {
            get
            {
                // Also decides whether GetTranslationUnits uses the iterator endpoint or the older
                // position-and-count one.
                return TmServiceVersion != null && TmServiceVersion.Major >= 2;
            }
        }

        private bool SupportsCharacterWidthPenalty
        {
            get
            {
                // Passed into every search settings conversion, so the width penalty is only
                // requested from servers at 2.11.6 or later.
                return TmServiceVersion.Major > MinTMServiceMajorVerionNeededForPenalties ||
                       (TmServiceVersion.Major == MinTMServiceMajorVerionNeededForPenalties && TmServiceVersion.Minor > MinTMServiceMinorVerionNeededForPenalties) ||
                       (TmServiceVersion.Major == MinTMServiceMajorVerionNeededForPenalties && TmServiceVersion.Minor == MinTMServiceMinorVerionNeededForPenalties && TmServiceVersion.Build >= MinTMServiceBuildVerionNeededForPenalties);
            }
        }

        private Version TmServiceVersion
        {
            get
            {
                return _serverVersions != null && _serverVersions.TmService != null
                    ? new Version(_serverVersions.TmService)
                    : new Version("1.0.0.0");
            }
        }

        private static bool IsAsianLanguage(string languageCode)
        {
            // True when the culture does not use blanks to separate words and advanced
            // tokenization splits it into words. The searches compute this per request from a
            // source language code.
            var culture = new CultureCode(languageCode);
            return !culture.UseBlankAsWordSeparator() && Core.LanguageProcessing.AdvancedTokenization.TokenizesToWords(culture);
        }

        public void Release()
        {
            // Implements ISupportRelease by calling ReleaseCal on the client.
            _client.ReleaseCal();
        }
    }
}
