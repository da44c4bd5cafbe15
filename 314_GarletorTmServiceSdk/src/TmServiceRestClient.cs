/*
 * Turns each call of the TM Service API into one or more blocking HTTP requests. Paths are built
 * from the base-path constants and sent as relative URIs. Bodies and responses go through one set
 * of bilingual content model serializer settings. The three HttpClientManager channels share one
 * auth info object and one login helper. The resource management channel serves path lookups,
 * permissions and licensing; the authentication channel only signs out; everything else uses the
 * translation memory channel. Create and update calls for servers, containers, memories,
 * templates, fields and resources send their change, then read the item back with a GET. Listing
 * calls page through GetAllPages. Every request goes through SendRequest, which sets the timeout
 * and throws on any status that is not a success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Serialization;
using Garletor.TmService.Sdk.Authentication;
using Garletor.TmService.Sdk.Model;
using Garletor.TmService.Sdk.Model.Search;
using Garletor.TmService.Sdk.Model.Search.Legacy;

namespace Garletor.TmService.Sdk
{
    /// <summary>
    /// Synchronous client of the TM Service REST API. Requests go out as JSON (the bilingual content
    /// model's settings) through three channels, each with its own HTTP client and optional handler:
    /// resource management, the translation memory services and authentication. A response that is
    /// not a success throws <see cref="HttpRequestException"/>.
    /// </summary>
    public class TmServiceRestClient : ITmServiceRestClient
    {
        /// <summary>
        /// The unversioned TmServiceBasePath is used only by the filtered, queued unit deletion.
        /// Every other TM service call uses the v1 path.
        /// </summary>
        private const string TmServiceBasePathV1 = "/api/tm-service/v1";
        private const string TmServiceBasePath = "/api/tm-service";
        private const string FieldServiceBasePath = "/api/field-service/v1";
        private const string LanguageResourceServiceBasePath = "/api/language-resource-service/v1";
        private const string ResourceManagementBasePath = "/api/resource-management/v1";
        private const string ManagementBasePath = "/api/management/v2";
        /// <summary>
        /// Content type of every JSON body, including the settings part of an import upload.
        /// </summary>
        private const string ContentTypeJson = "application/json";

        /// <summary>
        /// Read on each request for the timeouts and, in the path of translation memories and the
        /// login type, for the location.
        /// </summary>
        private readonly ClientSettings _clientSettings;
        private readonly HttpClientManager _resourceManagementClient;
        private readonly HttpClientManager _translationMemoryClient;
        private readonly HttpClientManager _authenticationClient;
        /// <summary>
        /// The same settings serialize request bodies (and the settings part of an import) and
        /// deserialize every response, so model types are written and read the same way.
        /// </summary>
        private readonly JsonSerializerSettings _serializerSettings = BcmSerializerSetup.CreateSettings();

        /// <summary>
        /// Signs in as the current Windows user.
        /// </summary>
        public TmServiceRestClient(Uri baseUrl, ClientSettings clientSettings)
            : this(baseUrl, new TmServiceRestClientAuthInfo { Username = Environment.UserName, LoginType = LoginType.WindowsUser }, clientSettings, null, null, null)
        {
        }

        /// <summary>
        /// Signs in with a user name and password: a cloud user when the settings name the cloud,
        /// else a user of the server.
        /// </summary>
        public TmServiceRestClient(Uri baseUrl, string username, string password, ClientSettings clientSettings)
            : this(baseUrl, new TmServiceRestClientAuthInfo
            {
                Username = username,
                Password = password,
                LoginType = clientSettings.Location == ServiceLocation.Cloud ? LoginType.CloudUser : LoginType.GarletorUser
            }, clientSettings, null, null, null)
        {
        }

        /// <summary>
        /// Uses a token got through single sign-on, valid for expirationTime seconds; each channel
        /// passes its requests through its own handler (which may renew the token).
        /// </summary>
        public TmServiceRestClient(DelegatingHandler resourceManagementHandler, DelegatingHandler translationMemoryHandler, DelegatingHandler authenticationHandler,
            Uri baseUrl, string username, string authToken, int expirationTime, ClientSettings clientSettings)
            : this(baseUrl, new TmServiceRestClientAuthInfo
            {
                Username = username,
                AuthToken = authToken,
                ExpirationTime = expirationTime,
                LoginType = LoginType.SsoUser
            }, clientSettings, resourceManagementHandler, translationMemoryHandler, authenticationHandler)
        {
        }

        /// <summary>
        /// All public constructors end here. The two password-based ones pass null for every
        /// handler; only the single sign-on one supplies them.
        /// </summary>
        private TmServiceRestClient(Uri baseUrl, TmServiceRestClientAuthInfo authInfo, ClientSettings clientSettings,
            DelegatingHandler resourceManagementHandler, DelegatingHandler translationMemoryHandler, DelegatingHandler authenticationHandler)
        {
            _clientSettings = clientSettings;
            // The location is copied onto the auth info before the login helper and the three
            // managers receive that same object, so they all see it.
            authInfo.Location = clientSettings.Location;
            var login = new TmServiceLoginHelper(authInfo, baseUrl, IdentityService.Instance());
            // The three managers share one authInfo and one login helper, and differ only in their
            // handler.
            _resourceManagementClient = new HttpClientManager(baseUrl, authInfo, clientSettings, resourceManagementHandler, login);
            _translationMemoryClient = new HttpClientManager(baseUrl, authInfo, clientSettings, translationMemoryHandler, login);
            _authenticationClient = new HttpClientManager(baseUrl, authInfo, clientSettings, authenticationHandler, login);
        }

        #region Resources

        public string GetOrganizationIdFromPath(string resourceGroupPath)
        {
            // The path is sent as the JSON body, so a plain string goes out as a quoted JSON
            // string; the reply is read back as a JSON string.
            return Send<string>(_resourceManagementClient, HttpMethod.Post, ResourceManagementBasePath + "/retrievebypath/organization", resourceGroupPath);
        }

        public string GetResourceIdFromPath(string resourcePath, string resourceType)
        {
            return Send<string>(_resourceManagementClient, HttpMethod.Post, ResourceManagementBasePath + "/retrievebypath/resource",
                new { path = resourcePath, resourceTypeName = resourceType });
        }

        public List<string> GetResourcePermissions(string resourceId, string[] permissionsToQuery)
        {
            // Permission names are joined with commas; for example {"read","write"} gives
            // permissions=read,write. This is a GET on the management v2 path, not the resource
            // management one.
            return Send<List<string>>(_resourceManagementClient, HttpMethod.Get,
                $"{ManagementBasePath}/permissions/resource?resourceId={resourceId}&permissions={string.Join(",", permissionsToQuery)}");
        }

        #endregion

        #region Database servers

        public RestDatabaseServer CreateDatabaseServer(RestDatabaseServer databaseServer)
        {
            // The POST returns only the new id, and a second GET fetches the whole server. If that
            // GET fails, an exception is thrown even though the server has already been created.
            return GetDatabaseServer(Send<Guid>(_translationMemoryClient, HttpMethod.Post, TmServiceBasePathV1 + "/dbservers", databaseServer));
        }

        public RestDatabaseServer GetDatabaseServer(Guid databaseServerId)
        {
            return Send<RestDatabaseServer>(_translationMemoryClient, HttpMethod.Get, $"{TmServiceBasePathV1}/dbservers/{databaseServerId}");
        }

        public List<RestDatabaseServer> GetDatabaseServers(int top = TmServiceRestClientConstants.PageSize, int skip = 0)
        {
            // The server orders the pages by Name, and the merged list is sorted by Name again
            // locally.
            return GetAllPages<RestDatabaseServer>(s => $"{TmServiceBasePathV1}/dbservers?$top={top}&$skip={s}&$orderby=Name", top, skip)
                .OrderBy(d => d.Name).ToList();
        }

        public RestDatabaseServer UpdateDatabaseServer(RestDatabaseServer databaseServer)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Put, $"{TmServiceBasePathV1}/dbservers/{databaseServer.DatabaseServerId}", databaseServer);
            // The PUT returns no body, so the stored state is read back by id.
            return GetDatabaseServer(databaseServer.DatabaseServerId);
        }

        public void DeleteDatabaseServer(Guid databaseServerId)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Delete, $"{TmServiceBasePathV1}/dbservers/{databaseServerId}");
        }

        #endregion

        #region Containers

        public RestContainer CreateContainer(RestContainer container)
        {
            return GetContainer(Send<Guid>(_translationMemoryClient, HttpMethod.Post, TmServiceBasePathV1 + "/containers", container));
        }

        public RestContainer GetContainer(Guid containerId)
        {
            return Send<RestContainer>(_translationMemoryClient, HttpMethod.Get, $"{TmServiceBasePathV1}/containers/{containerId}");
        }

        public List<RestContainer> GetContainers(int top = TmServiceRestClientConstants.PageSize, int skip = 0)
        {
            // Pages are ordered on the server by ContainerId, but the result is sorted locally by
            // DisplayName.
            return GetAllPages<RestContainer>(s => $"{TmServiceBasePathV1}/containers?$top={top}&$skip={s}&$orderby=ContainerId", top, skip)
                .OrderBy(c => c.DisplayName).ToList();
        }

        public RestContainer UpdateContainer(RestContainer container)
        {
            // The PUT goes to the collection path, so the container's id travels only in the body.
            SendOnly(_translationMemoryClient, HttpMethod.Put, TmServiceBasePathV1 + "/containers", container);
            return GetContainer(container.ContainerId);
        }

        public void DeleteContainer(Guid containerId)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Delete, $"{TmServiceBasePathV1}/containers/{containerId}");
        }

        #endregion

        #region Translation memories

        public RestPagedResponse<TranslationMemory> GetTranslationMemories(TranslationMemoryQuery translationMemoryQuery)
        {
            // Returns a single page exactly as the server sends it; the query decides skip, top
            // and filters.
            return Send<RestPagedResponse<TranslationMemory>>(_translationMemoryClient, HttpMethod.Get, GetTranslationMemoriesPath(translationMemoryQuery));
        }

        /// <summary>
        /// Reads page after page while the pages come back full.
        /// </summary>
        public List<TranslationMemory> GetTranslationMemories(bool includeProjectTms = false)
        {
            // Starts at offset zero with the standard page size, with no owner, location or
            // language filter.
            var query = new TranslationMemoryQuery { Top = TmServiceRestClientConstants.PageSize, Skip = 0, IncludeProjectTms = includeProjectTms };
            var tms = new List<TranslationMemory>();
            RestPagedResponse<TranslationMemory> page;
            do
            {
                page = GetTranslationMemories(query);
                // An empty or missing page ends the loop before AddRange, and so before the while
                // condition would read a null Items.
                if (page.Items == null || page.Items.Count == 0)
                    break;
                tms.AddRange(page.Items);
                // Skip moves on by what was actually received. With a Top of 100 and 250 memories,
                // the pages are 100, 100 and 50, and the loop stops after the short third page.
                query.Skip += page.Items.Count;
            }
            while (page.Items.Count == query.Top);
            return tms;
        }

        public TranslationMemory GetTranslationMemory(Guid tmId)
        {
            // The collection path depends on the client's location (see TranslationMemoriesPath).
            return Send<TranslationMemory>(_translationMemoryClient, HttpMethod.Get, TranslationMemoriesPath + "/" + tmId);
        }

        public TranslationMemory CreateTranslationMemory(TranslationMemory tm)
        {
            // Same create pattern as elsewhere: the POST returns the new id, then the memory is
            // read back.
            return GetTranslationMemory(Send<Guid>(_translationMemoryClient, HttpMethod.Post, TranslationMemoriesPath, tm));
        }

        public TranslationMemory UpdateTranslationMemory(TranslationMemory tm)
        {
            // The PUT goes to the collection path with the id inside the body, then the memory is
            // re-read by TranslationMemoryId.
            SendOnly(_translationMemoryClient, HttpMethod.Put, TranslationMemoriesPath, tm);
            return GetTranslationMemory(tm.TranslationMemoryId);
        }

        public void DeleteTranslationMemory(Guid tmId)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Delete, TranslationMemoriesPath + "/" + tmId);
        }

        public List<TranslationMemory> GetTranslationMemoriesByContainerId(Guid containerId)
        {
            // Reads the container with its memories expanded, as raw JSON.
            var json = SendForText(_translationMemoryClient, HttpMethod.Get, $"{TmServiceBasePathV1}/containers/{containerId}?$expand=TranslationMemories");
            // Only the TranslationMemories property is kept; the container's own fields are
            // dropped.
            return JsonConvert.DeserializeAnonymousType(json, new { TranslationMemories = new List<TranslationMemory>() }, _serializerSettings).TranslationMemories;
        }

        /// <summary>
        /// Uploads the file with the import settings; the upload has the import timeout of the settings.
        /// </summary>
        public TranslationMemoryImport ImportTm(Guid TmId, string sourceLanguage, string targetLanguage, string file, RestImportSettings settings)
        {
            // The file stays open until the response has been read, because the stream content
            // reads from it during the send.
            using (var fileStream = System.IO.File.OpenRead(file))
            {
                // Two form parts: "File" carries the bytes under the file's name, and "settings"
                // carries the import settings as JSON.
                var content = new MultipartFormDataContent
                {
                    { new StreamContent(fileStream), "File", Path.GetFileName(file) },
                    { new StringContent(JsonConvert.SerializeObject(settings, _serializerSettings), Encoding.UTF8, ContentTypeJson), "settings" }
                };
                // The multipart content is passed as HttpContent, so SendRequest sends it
                // unchanged. The import upload timeout, in seconds, replaces the general one.
                return Send<TranslationMemoryImport>(_translationMemoryClient, HttpMethod.Post,
                    $"{TmServiceBasePathV1}/tms/{TmId}/import?source={sourceLanguage}&target={targetLanguage}", content, _clientSettings.ImportUploadTimeOut);
            }
        }

        public TranslationMemoryExport ExportTm(Guid TmId, string sourceLanguage, string targetLanguage, RestFilterExpression filterExpression)
        {
            // The filter is wrapped in an object under "filter"; a null filter still sends that
            // wrapper.
            return Send<TranslationMemoryExport>(_translationMemoryClient, HttpMethod.Post,
                $"{TmServiceBasePathV1}/tms/{TmId}/export?source={sourceLanguage}&target={targetLanguage}", new { filter = filterExpression });
        }

        public ResponseReIndexTask ScheduleReindexTranslationMemory(Guid tmId)
        {
            // A POST with no body that only schedules the reindex and returns the task as the
            // server reports it.
            return Send<ResponseReIndexTask>(_translationMemoryClient, HttpMethod.Post, $"{TmServiceBasePathV1}/tms/{tmId}/fuzzyindex/reindex");
        }

        public ResponseRecomputeStatisticsTask ScheduleRecomputeStatistics(Guid tmId)
        {
            // Like the reindex call, this only schedules the work and returns the task.
            return Send<ResponseRecomputeStatisticsTask>(_translationMemoryClient, HttpMethod.Post, $"{TmServiceBasePathV1}/tms/{tmId}/fuzzyindex/recomputestatistics");
        }

        /// <summary>
        /// The server's own memories are under the versioned TM service; cloud memories elsewhere.
        /// </summary>
        private string TranslationMemoriesPath => _clientSettings.Location == ServiceLocation.OnPremise
            ? TmServiceBasePathV1 + "/tms"
            : "/translation-memories";

        /// <summary>
        /// Paging and order, then an OData filter: by owner, leaving out project memories unless
        /// asked, and by language directions (sources or'ed, targets or'ed, both within one direction).
        /// </summary>
        private string GetTranslationMemoriesPath(TranslationMemoryQuery query)
        {
            // $count=true asks the server to include the total count in the paged response.
            var path = new StringBuilder(TranslationMemoriesPath).Append("?$count=true");
            if (!string.IsNullOrEmpty(query.Location))
            {
                // The location is URI-escaped. The sub-location flag is appended with
                // bool.ToString, so it reads "True" or "False", and only when a location is given.
                path.Append("&$location=").Append(Uri.EscapeDataString(query.Location));
                path.Append("&$includeSubLocations=").Append(query.IncludeSubLocations);
            }
            // Paging comes from the query and the order is always by Name ascending.
            path.Append($"&$skip={query.Skip}&$top={query.Top}&$orderby=Name asc");

            var filters = new List<string>();
            // The owner clause lowercases the stored OwnerId and compares it with the query's
            // OwnerId as given.
            if (!string.IsNullOrEmpty(query.OwnerId))
                filters.Add($"(tolower(OwnerId) eq '{query.OwnerId}')");
            // A memory passes if it has no metadata at all, has IsProjectTm set to 'false', or has
            // no IsProjectTm key.
            if (!query.IncludeProjectTms)
                filters.Add("(not Metadata/any() or Metadata/any(m: m/Key eq 'IsProjectTm' and m/Value eq 'false') or not Metadata/any(m: m/Key eq 'IsProjectTm'))");

            var directions = new List<string>();
            // Source codes are lowercased and or'ed. A null code becomes an empty quoted string.
            if (query.SourceLanguageCodes != null && query.SourceLanguageCodes.Any())
                directions.Add("(" + string.Join(" or ", query.SourceLanguageCodes.Select(c => $"tolower(ld/Source) eq '{c?.ToLowerInvariant()}'")) + ")");
            if (query.TargetLanguageCodes != null && query.TargetLanguageCodes.Any())
                directions.Add("(" + string.Join(" or ", query.TargetLanguageCodes.Select(c => $"tolower(ld/Target) eq '{c?.ToLowerInvariant()}'")) + ")");
            // Both groups test the same direction ld. For sources en-US or de-DE and target fr-FR
            // this gives LanguageDirections/any(ld: (tolower(ld/Source) eq 'en-us' or
            // tolower(ld/Source) eq 'de-de') and (tolower(ld/Target) eq 'fr-fr')).
            if (directions.Count > 0)
                filters.Add("(LanguageDirections/any(ld: " + string.Join(" and ", directions) + "))");

            // All clauses are and'ed. With no owner, project memories included and no languages,
            // no $filter is added at all.
            if (filters.Count > 0)
                path.Append("&$filter=").Append(string.Join(" and ", filters));
            return path.ToString();
        }

        #endregion

        #region Translation units

        public RestSearchResults TextSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestTextSearch search)
        {
            // The text search goes to a TusPath endpoint, so the language pair travels in the
            // query string and the search in the body.
            return Send<RestSearchResults>(_translationMemoryClient, HttpMethod.Post, TusPath(tmId, "search/text", sourceLanguage, targetLanguage), search);
        }

        public RestSearchResults DocumentSearch(Guid tmId, RestDocumentSearch search)
        {
            // The plain document search has no language pair in its path, unlike the masked
            // variant below.
            return Send<RestSearchResults>(_translationMemoryClient, HttpMethod.Post, $"{TmServiceBasePathV1}/tms/{tmId}/search/doc", search);
        }

        public RestSearchResults[] DocumentSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestDocumentSearch search)
        {
            // The masked document search returns an array of result sets, not one.
            return Send<RestSearchResults[]>(_translationMemoryClient, HttpMethod.Post, TusPath(tmId, "search/doc/masked", sourceLanguage, targetLanguage), search);
        }

        public RestSearchResults ConcordanceSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestConcordanceSearch search)
        {
            return Send<RestSearchResults>(_translationMemoryClient, HttpMethod.Post, TusPath(tmId, "search/concordance", sourceLanguage, targetLanguage), search);
        }

        public RestSegmentAndSubsegmentSearchResults[] SubsegmentDocumentSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestSubsegmentDocumentSearch search)
        {
            // The document-level subsegment search returns segment and subsegment results
            // together, one entry per array element.
            return Send<RestSegmentAndSubsegmentSearchResults[]>(_translationMemoryClient, HttpMethod.Post, TusPath(tmId, "search/subsegment", sourceLanguage, targetLanguage), search);
        }

        public RestSubsegmentSearchResultsCollection[] SubsegmentSegmentSearch(Guid tmId, string sourceLanguage, string targetLanguage, RestSubsegmentSearch search)
        {
            // The subsegment-only search returns collections of subsegment results for a single
            // segment search.
            return Send<RestSubsegmentSearchResultsCollection[]>(_translationMemoryClient, HttpMethod.Post, TusPath(tmId, "search/subsegment-only", sourceLanguage, targetLanguage), search);
        }

        public LegacySegmentAndSubsegmentSearchResults[] SegmentAndSubsegmentMultiTmSearch(PostSegmentAndSubsegmentSearch search)
        {
            // Searches several memories at once, so no memory id is in the path; the memories are
            // named inside the request.
            return Send<LegacySegmentAndSubsegmentSearchResults[]>(_translationMemoryClient, HttpMethod.Post, TmServiceBasePathV1 + "/search/segmentAndsubsegment", search);
        }

        /// <summary>
        /// With a filter the units are filtered on the server (a POST); either way the request has
        /// the unit filter timeout of the settings.
        /// </summary>
        public Document GetTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, int startTuId, int count, RestFilterExpression filter = null)
        {
            // Starts with "&" because TusPath already ends in a query string with source and
            // target.
            var range = $"&starttuId={startTuId}&count={count}";
            // The filtered branch POSTs the filter to tus/filter; the unfiltered branch GETs tus
            // with no body. Both use the unit filter timeout in place of the general one.
            return filter != null
                ? Send<Document>(_translationMemoryClient, HttpMethod.Post, TusPath(tmId, "tus/filter", sourceLanguage, targetLanguage) + range, filter, _clientSettings.TranslationUnitFilterTimeOut)
                : Send<Document>(_translationMemoryClient, HttpMethod.Get, TusPath(tmId, "tus", sourceLanguage, targetLanguage) + range, null, _clientSettings.TranslationUnitFilterTimeOut);
        }

        public RestRegularIteratorResult GetTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestRegularIterator iterator)
        {
            // The iterator is the whole body; the server's iterator result is returned as it
            // comes.
            return Send<RestRegularIteratorResult>(_translationMemoryClient, HttpMethod.Post, TusPath(tmId, "tus/iterator", sourceLanguage, targetLanguage), iterator, _clientSettings.TranslationUnitFilterTimeOut);
        }

        public RestDuplicateIteratorResult GetDuplicateTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestDuplicateIterator iterator)
        {
            // Posts the duplicate iterator, with its hash and unit positions, to tus/duplicate,
            // using the same unit filter timeout.
            return Send<RestDuplicateIteratorResult>(_translationMemoryClient, HttpMethod.Post, TusPath(tmId, "tus/duplicate", sourceLanguage, targetLanguage), iterator, _clientSettings.TranslationUnitFilterTimeOut);
        }

        public int GetTuCount(Guid tmId, string sourceLanguage, string targetLanguage)
        {
            // The count comes back as a bare JSON number.
            return Send<int>(_translationMemoryClient, HttpMethod.Get, TusPath(tmId, "tus/count", sourceLanguage, targetLanguage));
        }

        /// <summary>
        /// Returns the number of units asked to be deleted.
        /// </summary>
        public int DeleteTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, int[] translationUnitIds)
        {
            // The ids are joined into the last path segment; for example {3, 7, 9} gives
            // .../tus/en-US/fr-FR/3,7,9.
            SendOnly(_translationMemoryClient, HttpMethod.Delete, $"{TmServiceBasePathV1}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}/{string.Join(",", translationUnitIds)}");
            // The count returned is the number of ids sent, not a figure from the server. An empty
            // array returns 0 after still sending the request.
            return translationUnitIds.Length;
        }

        /// <summary>
        /// Returns the number of units the server processed.
        /// </summary>
        public int DeleteTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, int startTuId, int count, RestFilterExpression filter = null)
        {
            // The filter goes as a DELETE body, or no body when it is null. Only
            // ProcessedTranslationUnits is read from the reply.
            var json = SendForText(_translationMemoryClient, HttpMethod.Delete, $"{TmServiceBasePathV1}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}?starttuId={startTuId}&count={count}", filter);
            return JsonConvert.DeserializeAnonymousType(json, new { ProcessedTranslationUnits = 0 }, _serializerSettings).ProcessedTranslationUnits;
        }

        /// <summary>
        /// Queues the deletion of the units the filter selects; returns the status of the queued task.
        /// </summary>
        public string DeleteTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestFilterExpression filter = null)
        {
            // Uses the unversioned base path. The filter is wrapped in a delete request object,
            // and only the Status of the queued task is returned.
            return Send<ResponseDeleteTu>(_translationMemoryClient, HttpMethod.Delete, $"{TmServiceBasePath}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}",
                new DeleteRequestTranslationUnit { Filter = filter }).Status;
        }

        public List<RestImportResult> UpdateTranslationUnits(Guid tmId, RestUpdateBcmTranslationUnitUsingId update)
        {
            // Updates units identified by id with a PUT to tus/doc/by-id, returning one import
            // result per unit as the server reports them.
            return Send<List<RestImportResult>>(_translationMemoryClient, HttpMethod.Put, $"{TmServiceBasePathV1}/tms/{tmId}/tus/doc/by-id", update);
        }

        public List<RestImportResult> AddTranslationUnits(Guid tmId, RestBcmTranslationUnit data)
        {
            // Adds new units with a POST of the bilingual content to tus/doc.
            return Send<List<RestImportResult>>(_translationMemoryClient, HttpMethod.Post, $"{TmServiceBasePathV1}/tms/{tmId}/tus/doc", data);
        }

        public List<RestImportResult> AddOrUpdateTranslationUnits(Guid tmId, RestUpdateBcmTranslationUnitUsingHash update)
        {
            // Units are matched by hash: a matching unit is updated, otherwise one is added,
            // through a PUT to tus/doc/by-hash.
            return Send<List<RestImportResult>>(_translationMemoryClient, HttpMethod.Put, $"{TmServiceBasePathV1}/tms/{tmId}/tus/doc/by-hash", update);
        }

        public int EditTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnits editTus)
        {
            // An empty kind gives the plain .../edit path.
            return EditCount(EditPath(tmId, sourceLanguage, targetLanguage, ""), editTus);
        }

        public int EditTranslationUnitsWithIterator(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnitsIterated editTus)
        {
            // The iterated edit goes to .../edit/iterator; its count is read the same way as the
            // plain edit's.
            return EditCount(EditPath(tmId, sourceLanguage, targetLanguage, "/iterator"), editTus);
        }

        public ResponseEditTranslationUnits QueueEditTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnitsWithFilter editTuRequest)
        {
            // The filtered edit is queued, and the queue response is returned rather than a count.
            return Send<ResponseEditTranslationUnits>(_translationMemoryClient, HttpMethod.Put, EditPath(tmId, sourceLanguage, targetLanguage, "/filter"), editTuRequest);
        }

        public ResponsePreviewEditTranslationUnits EditTranslationUnitsWithPreview(Guid tmId, string sourceLanguage, string targetLanguage, RequestPreviewEditTranslationUnits editTus)
        {
            // The preview edit returns the server's preview response rather than a count.
            return Send<ResponsePreviewEditTranslationUnits>(_translationMemoryClient, HttpMethod.Put, EditPath(tmId, sourceLanguage, targetLanguage, "/preview"), editTus);
        }

        public int ApplyFieldsToTranslationUnits(Guid tmId, string sourceLanguage, string targetLanguage, RestTuApplyFields tuApplyFields)
        {
            // Returns the bare number the server sends back.
            return Send<int>(_translationMemoryClient, HttpMethod.Put, TusPath(tmId, "tus/fields/apply", sourceLanguage, targetLanguage), tuApplyFields);
        }

        private static string TusPath(Guid tmId, string action, string sourceLanguage, string targetLanguage)
        {
            // For example, tmId, "tus/count", "en-US", "fr-FR" give
            // /api/tm-service/v1/tms/{tmId}/tus/count?source=en-US&target=fr-FR.
            return $"{TmServiceBasePathV1}/tms/{tmId}/{action}?source={sourceLanguage}&target={targetLanguage}";
        }

        private static string EditPath(Guid tmId, string sourceLanguage, string targetLanguage, string kind)
        {
            // Unlike TusPath, the languages are path segments here; kind is appended straight
            // after "edit", so it must start with "/" or be empty.
            return $"{TmServiceBasePathV1}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}/edit{kind}";
        }

        private int EditCount(string path, object edit)
        {
            // Both edit variants PUT their body and read only TuCount from the reply.
            var json = SendForText(_translationMemoryClient, HttpMethod.Put, path, edit);
            return JsonConvert.DeserializeAnonymousType(json, new { TuCount = 0 }, _serializerSettings).TuCount;
        }

        #endregion

        #region Field templates and fields

        public RestFieldTemplate GetFieldTemplate(Guid fieldTemplateId)
        {
            return Send<RestFieldTemplate>(_translationMemoryClient, HttpMethod.Get, $"{FieldServiceBasePath}/templates/{fieldTemplateId}");
        }

        public List<RestFieldTemplate> GetFieldTemplates(bool includeTmSpecificTemplates = true, int top = TmServiceRestClientConstants.PageSize, int skip = 0)
        {
            // The filter is appended after $orderby only when memory-specific templates are to be
            // left out.
            var filter = includeTmSpecificTemplates ? "" : "&$filter=(IsTmSpecific eq false)";
            // Server order is by Name ascending, and the merged pages are sorted by Name again
            // locally.
            return GetAllPages<RestFieldTemplate>(s => $"{FieldServiceBasePath}/templates?$top={top}&$skip={s}&$orderby=Name asc{filter}", top, skip)
                .OrderBy(t => t.Name).ToList();
        }

        public RestFieldTemplate CreateFieldTemplate(RestFieldTemplate fieldTemplate)
        {
            // The POST returns the template's new id, which is then read back in full.
            return GetFieldTemplate(Send<Guid>(_translationMemoryClient, HttpMethod.Post, FieldServiceBasePath + "/templates", fieldTemplate));
        }

        public RestFieldTemplate UpdateFieldTemplate(RestFieldTemplate fieldTemplate)
        {
            // A full PUT by id, followed by a read-back.
            SendOnly(_translationMemoryClient, HttpMethod.Put, $"{FieldServiceBasePath}/templates/{fieldTemplate.FieldTemplateId}", fieldTemplate);
            return GetFieldTemplate(fieldTemplate.FieldTemplateId);
        }

        /// <summary>
        /// Replaces name, description, the TM-specific flag and the fields.
        /// </summary>
        public RestFieldTemplate PatchFieldTemplate(RestFieldTemplate fieldTemplate)
        {
            // A JSON Patch array of four replace operations. All four are always sent, so each of
            // those properties takes the caller's value, even an unchanged or null one.
            SendOnly(_translationMemoryClient, new HttpMethod("PATCH"), $"{FieldServiceBasePath}/templates/{fieldTemplate.FieldTemplateId}", new object[]
            {
                new { op = "replace", path = "/name", value = fieldTemplate.Name },
                new { op = "replace", path = "/description", value = fieldTemplate.Description },
                new { op = "replace", path = "/isTmSpecific", value = (object)fieldTemplate.IsTmSpecific },
                new { op = "replace", path = "/fields", value = (object)fieldTemplate.Fields }
            });
            // The PATCH returns no body, so the template is re-read.
            return GetFieldTemplate(fieldTemplate.FieldTemplateId);
        }

        public void DeleteFieldTemplate(Guid fieldTemplateId)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Delete, $"{FieldServiceBasePath}/templates/{fieldTemplateId}");
        }

        public List<RestField> GetFields(Guid fieldTemplateId)
        {
            // Fields are read under their template, and each field call needs the template id as
            // well as the field id.
            return Send<List<RestField>>(_translationMemoryClient, HttpMethod.Get, $"{FieldServiceBasePath}/templates/{fieldTemplateId}/fields");
        }

        public RestField GetField(Guid fieldTemplateId, Guid fieldId)
        {
            return Send<RestField>(_translationMemoryClient, HttpMethod.Get, $"{FieldServiceBasePath}/templates/{fieldTemplateId}/fields/{fieldId}");
        }

        public RestField AddField(Guid fieldTemplateId, RestField field)
        {
            // The POST returns the field's new id, which is then read back within the same
            // template.
            return GetField(fieldTemplateId, Send<Guid>(_translationMemoryClient, HttpMethod.Post, $"{FieldServiceBasePath}/templates/{fieldTemplateId}/fields", field));
        }

        public RestField UpdateField(Guid fieldTemplateId, RestField field)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Put, $"{FieldServiceBasePath}/templates/{fieldTemplateId}/fields/{field.FieldId}", field);
            // Read back by the FieldId carried in the body, which is also the id in the PUT path.
            return GetField(fieldTemplateId, field.FieldId);
        }

        public void DeleteField(Guid fieldTemplateId, Guid fieldId)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Delete, $"{FieldServiceBasePath}/templates/{fieldTemplateId}/fields/{fieldId}");
        }

        #endregion

        #region Language resource templates and language resources

        public List<RestLanguageResourceTemplate> GetLanguageResourceTemplates(bool includeTmSpecificTemplates = true, int top = TmServiceRestClientConstants.PageSize, int skip = 0)
        {
            // Same TM-specific filter as field templates, but with no $orderby, so paging follows
            // the server's default order before the local sort by Name.
            var filter = includeTmSpecificTemplates ? "" : "&$filter=(IsTmSpecific eq false)";
            return GetAllPages<RestLanguageResourceTemplate>(s => $"{LanguageResourceServiceBasePath}/templates?$top={top}&$skip={s}{filter}", top, skip)
                .OrderBy(t => t.Name).ToList();
        }

        public RestLanguageResourceTemplate GetLanguageResourceTemplate(Guid languageResourceTemplateId)
        {
            return Send<RestLanguageResourceTemplate>(_translationMemoryClient, HttpMethod.Get, $"{LanguageResourceServiceBasePath}/templates/{languageResourceTemplateId}");
        }

        public RestLanguageResourceTemplate CreateLanguageResourceTemplate(RestLanguageResourceTemplate template)
        {
            // Create returns the new id, then reads the template back.
            return GetLanguageResourceTemplate(Send<Guid>(_translationMemoryClient, HttpMethod.Post, LanguageResourceServiceBasePath + "/templates/", template));
        }

        public RestLanguageResourceTemplate UpdateLanguageResourceTemplate(RestLanguageResourceTemplate template)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Put, $"{LanguageResourceServiceBasePath}/templates/{template.LanguageResourceTemplateId}", template);
            return GetLanguageResourceTemplate(template.LanguageResourceTemplateId);
        }

        /// <summary>
        /// Replaces name, description, the TM-specific flag and the language resources.
        /// </summary>
        public RestLanguageResourceTemplate PatchLanguageResourceTemplate(RestLanguageResourceTemplate template)
        {
            // The same four-operation replace patch as field templates, with languageResources in
            // place of fields.
            SendOnly(_translationMemoryClient, new HttpMethod("PATCH"), $"{LanguageResourceServiceBasePath}/templates/{template.LanguageResourceTemplateId}", new object[]
            {
                new { op = "replace", path = "/name", value = template.Name },
                new { op = "replace", path = "/description", value = template.Description },
                new { op = "replace", path = "/isTmSpecific", value = (object)template.IsTmSpecific },
                new { op = "replace", path = "/languageResources", value = (object)template.LanguageResources }
            });
            // The template is re-read after the bodiless PATCH.
            return GetLanguageResourceTemplate(template.LanguageResourceTemplateId);
        }

        public void DeleteLanguageResourceTemplate(Guid templateId)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Delete, $"{LanguageResourceServiceBasePath}/templates/{templateId}");
        }

        public List<RestLanguageResource> GetLanguageResources(Guid languageResourceTemplateId)
        {
            return Send<List<RestLanguageResource>>(_translationMemoryClient, HttpMethod.Get, $"{LanguageResourceServiceBasePath}/templates/{languageResourceTemplateId}/resources");
        }

        public RestLanguageResource GetLanguageResource(Guid languageResourceTemplateId, Guid languageResourceId)
        {
            return Send<RestLanguageResource>(_translationMemoryClient, HttpMethod.Get, $"{LanguageResourceServiceBasePath}/templates/{languageResourceTemplateId}/resources/{languageResourceId}");
        }

        public RestLanguageResource AddLanguageResource(Guid languageResourceTemplateId, RestLanguageResource languageResource)
        {
            // The POST returns the new resource's id, which is used to read it back within the
            // same template.
            return GetLanguageResource(languageResourceTemplateId,
                Send<Guid>(_translationMemoryClient, HttpMethod.Post, $"{LanguageResourceServiceBasePath}/templates/{languageResourceTemplateId}/resources", languageResource));
        }

        public RestLanguageResource UpdateLanguageResource(Guid languageResourceTemplateId, RestLanguageResource languageResource)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Put, $"{LanguageResourceServiceBasePath}/templates/{languageResourceTemplateId}/resources/{languageResource.LanguageResourceId}", languageResource);
            // The update is read back by LanguageResourceId.
            return GetLanguageResource(languageResourceTemplateId, languageResource.LanguageResourceId);
        }

        public void DeleteLanguageResource(Guid languageResourceTemplateId, Guid languageResourceId)
        {
            SendOnly(_translationMemoryClient, HttpMethod.Delete, $"{LanguageResourceServiceBasePath}/templates/{languageResourceTemplateId}/resources/{languageResourceId}");
        }

        #endregion

        #region Background tasks and licensing

        /// <summary>
        /// The task's output as sent (the caller reads and disposes the stream).
        /// </summary>
        public Stream GetBackgroundTaskOutput(Guid taskId)
        {
            // The response is not disposed, because disposing it would also dispose the stream
            // handed to the caller. The general timeout applies.
            var response = SendRequest(_translationMemoryClient, HttpMethod.Get, $"{TmServiceBasePathV1}/tasks/{taskId}/output", null, null);
            return response.Content.ReadAsStreamAsync().GetAwaiter().GetResult();
        }

        public RestBackgroundTask GetBackgroundTask(Guid taskId)
        {
            return Send<RestBackgroundTask>(_translationMemoryClient, HttpMethod.Get, $"{TmServiceBasePathV1}/tasks/{taskId}");
        }

        public ResponseLicensingRestrictions GetLicensingRestrictions()
        {
            // Licensing goes through the resource management channel on the management v2 path.
            return Send<ResponseLicensingRestrictions>(_resourceManagementClient, HttpMethod.Get, ManagementBasePath + "/license");
        }

        /// <summary>
        /// Signs the user's tokens out, which gives back the concurrent licence the user held.
        /// </summary>
        public void ReleaseCal()
        {
            // The only call on the authentication channel: a POST with no body.
            SendOnly(_authenticationClient, HttpMethod.Post, "/authentication/api/token/signout");
        }

        #endregion

        #region Sending

        /// <summary>
        /// pathAtSkip builds the URL for a given offset. Items before the starting skip are never
        /// read, and every page goes through the translation memory channel.
        /// </summary>
        private List<T> GetAllPages<T>(Func<int, string> pathAtSkip, int top, int skip)
        {
            var items = new List<T>();
            int pageCount;
            do
            {
                var page = Send<RestPagedResponse<T>>(_translationMemoryClient, HttpMethod.Get, pathAtSkip(skip));
                // With top 100 and skip 0, pages of 100, 100 and 30 give skip 100, 200, 230, and
                // 230 items.
                pageCount = page.Items.Count;
                items.AddRange(page.Items);
                skip += pageCount;
            }
            while (pageCount > 0 && pageCount == top);
            return items;
        }

        private T Send<T>(HttpClientManager client, HttpMethod method, string path, object content = null, int? timeout = null)
        {
            // The whole body is read as text and then deserialized with the shared settings.
            return JsonConvert.DeserializeObject<T>(SendForText(client, method, path, content, timeout), _serializerSettings);
        }

        private string SendForText(HttpClientManager client, HttpMethod method, string path, object content = null, int? timeout = null)
        {
            // The response is disposed once its text has been read.
            using (var response = SendRequest(client, method, path, content, timeout))
            {
                return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }

        private void SendOnly(HttpClientManager client, HttpMethod method, string path, object content = null)
        {
            // The body is never read; the response is disposed at once. Only the success check in
            // SendRequest matters.
            SendRequest(client, method, path, content, null).Dispose();
        }

        /// <summary>
        /// Sends the request (an object as JSON, HTTP content as it is) with its timeout, the general
        /// one unless another is given, and throws when the response is not a success.
        /// </summary>
        private HttpResponseMessage SendRequest(HttpClientManager client, HttpMethod method, string path, object content, int? timeout)
        {
            // Disposing the request at the end also disposes its content, so an HttpContent passed
            // in (the import upload) serves one request only.
            using (var request = new HttpRequestMessage(method, new Uri(path, UriKind.Relative)))
            {
                // Timeouts are in seconds; a timeout of 300, for example, gives five minutes. Null
                // falls back to the general timeout.
                request.SetTimeout(TimeSpan.FromSeconds(timeout ?? _clientSettings.GeneralTimeout));
                // HttpContent is sent as is, any other object is serialized to UTF-8 JSON, and
                // null sends no body.
                if (content is HttpContent httpContent)
                    request.Content = httpContent;
                else if (content != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(content, _serializerSettings), Encoding.UTF8, ContentTypeJson);

                // Blocks the calling thread until the response arrives; the channel's handler, if
                // any, sees the request first.
                var response = client.HttpClient.SendAsync(request).GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    response.Dispose();
                    // The message holds the method, the relative path, the numeric status and the
                    // reason phrase, for example "GET /api/tm-service/v1/dbservers/...: 404 Not
                    // Found". The response body is not included.
                    throw new HttpRequestException($"{method} {path}: {(int)response.StatusCode} {response.ReasonPhrase}");
                }
                // The caller owns the returned response and must dispose it, as SendForText and
                // SendOnly do.
                return response;
            }
        }

        #endregion
    }
}
