namespace GARLETOR.ApiClientSDK.GS
{
    using System;
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Interfaces;
    using Newtonsoft.Json;
    using Rest;
    using System.Collections.Generic;
    using System.Linq;

    using Models.TmService;


    /// <summary>
    ///Client object to interact with the Groupshare TmService REST API
    /// </summary>
    public class TmServiceClient : GroupshareClientBase, ITmServiceClient
    {
        private const string TmServiceBasePathV1 = "/api/tm-service/v1";
        private const string FieldServiceBasePath = "/api/field-service/v1";
        private const string LangResourceServiceBasePath = "/api/language-resource-service/v1";
        private const string TmServiceBasePath = "/api/tm-service";
        private const string ManagementBasePath = "/api/management/v2";
        private const string ContentTypeJson = "application/json";
        private const int TranslationUnitFilterTimeOut = 600; // Seconds 

        private const int DefaultImportUploadTimeOut = 1200; // Seconds 

        /// <summary>
        /// Settings on how the client should behave or where it can find Groupshare on the network
        /// </summary>
        public TmServiceClientSettings ClientSettings { get; set; }

        #region Containers

        /// <summary>
        /// Create a new container in Groupshare
        /// </summary>
        /// <param name="container">The new container to be used to create the container</param>
        /// <returns>Returns a confirmation of the container that was created or an error message if the container can not be created</returns>
        public async Task<RestContainer> CreateContainerAsync(RestContainer container)
        {
            using (var response = await RestClient.SendRequestAsync(TmServiceBasePathV1 + "/containers", HttpMethod.Post, container).ConfigureAwait(false))
            {
                // The POST returns only the new id. A second GET then fetches the full container,
                // so the returned object is the one the server stored.
                var containerId = JsonConvertHelper.TryDeserializeObject<Guid>(await response.Content.ReadAsStringAsync());
                return await GetContainerAsync(containerId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Will get the container settings and metadata based on the containerId provided
        /// </summary>
        /// <param name="containerId"> The guid Id used to identify the container to retrieve</param>
        /// <returns>Returns the metadata for the container</returns>
        public async Task<RestContainer> GetContainerAsync(Guid containerId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/containers/{1}", TmServiceBasePathV1, containerId), HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestContainer>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Will get all containers within the given organisation
        /// </summary>
        /// <param name="top">Amount of containers to retrieve</param>
        /// <param name="skip">Amount of containers to skip</param>
        /// <returns>Returns a list of containers</returns>
        public async Task<List<RestContainer>> GetContainersAsync(int top = 25, int skip = 0)
        {
            // Paging continues while every page comes back full. Skip grows by the number
            // received, so top must be greater than zero. With top 0 the first page is empty and
            // the loop stops.
            var containers = new List<RestContainer>();
            var pageCount = 0;

            do
            {
                using (var response =
                    await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/containers?$top={top}&$skip={skip}&$orderby=ContainerId", HttpMethod.Get).ConfigureAwait(false))
                {
                    var r = JsonConvertHelper.TryDeserializeObject<RestPagedResponse<RestContainer>>(await response.Content.ReadAsStringAsync());

                    // r.Items is read without a null check, so a response missing Items throws
                    // here.
                    pageCount = r.Items.Count;
                    if (r.Items.Count > 0)
                    {
                        containers.AddRange(r.Items);
                    }

                    skip += pageCount;
                }
            }
            while (pageCount > 0 && pageCount == top); // fetch again and again until we get less containers than 'top'

            // Distinct uses the model's own equality, and the final order is by DisplayName, not
            // by the $orderby sent to the server.
            return
                containers
                .Distinct()
                    .OrderBy(c => c.DisplayName)
                        .ToList();
        }

        /// <summary>
        /// Will update a container
        /// </summary>
        /// <param name="container">The container to update</param>
        /// <returns>Returns the updated container</returns>
        public async Task<RestContainer> UpdateContainerAsync(RestContainer container)
        {
            // The id is captured before the PUT so the GET that follows can re-read the stored
            // container.
            var id = container.ContainerId;
            // The response is disposed without reading; only the GET that follows produces the
            // return value.
            using (await RestClient.SendRequestAsync(TmServiceBasePathV1 + "/containers", HttpMethod.Put, container).ConfigureAwait(false))
            {
            }

            return await GetContainerAsync(id);
        }

        /// <summary>
        /// Will delete a container
        /// </summary>
        /// <param name="containerId">The Guid Id of the container to delete</param>
        /// <returns>Returns an empty object</returns>
        public async Task DeleteContainerAsync(Guid containerId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/containers/{1}", TmServiceBasePathV1, containerId), HttpMethod.Delete).ConfigureAwait(false))
            {
            }
        }
        #endregion

        #region Database Servers

        /// <summary>
        /// Create a new database server in Groupshare
        /// </summary>
        /// <param name="databaseServer">The new database server to be used to create the database server</param>
        /// <returns>Returns a confirmation of the database server that was created or an error message if the database server can not be created</returns>
        public async Task<RestDatabaseServer> CreateDatabaseServerAsync(RestDatabaseServer databaseServer)
        {
            using (var response = await RestClient.SendRequestAsync(TmServiceBasePathV1 + "/dbservers", HttpMethod.Post, databaseServer).ConfigureAwait(false))
            {
                var dbServerId = JsonConvertHelper.TryDeserializeObject<Guid>(await response.Content.ReadAsStringAsync());
                return await GetDatabaseServerAsync(dbServerId);
            }
        }

        /// <summary>
        /// Will get the database server settings and metadata based on the databaseServerId provided
        /// </summary>
        /// <param name="databaseServerId"> The guid Id used to identify the database server to retrieve</param>
        /// <returns>Returns the metadata for the database server</returns>
        public async Task<RestDatabaseServer> GetDatabaseServerAsync(Guid databaseServerId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/dbservers/{1}", TmServiceBasePathV1, databaseServerId), HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestDatabaseServer>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Will get all database servers
        /// </summary>
        /// <param name="top">Amount of database servers to retrieve</param>
        /// <param name="skip">Amount of database servers to skip</param>
        /// <returns>Returns a list of database servers</returns>
        public async Task<List<RestDatabaseServer>> GetDatabaseServersAsync(int top = 25, int skip = 0)
        {
            var databaseServers = new List<RestDatabaseServer>();
            var pageCount = 0;

            do
            {
                using (var response =
                    await
                        RestClient.SendRequestAsync(
                            $"{TmServiceBasePathV1}/dbservers?$top={top}&$skip={skip}&$orderby=Name",
                            HttpMethod.Get).ConfigureAwait(false))
                {
                    var r =
                        JsonConvertHelper.TryDeserializeObject<RestPagedResponse<RestDatabaseServer>>(
                            await response.Content.ReadAsStringAsync());

                    pageCount = r.Items.Count;
                    if (r.Items.Count > 0)
                    {
                        databaseServers.AddRange(r.Items);
                    }

                    skip += pageCount;


                }
            }
            while (pageCount > 0 && pageCount == top);

            return
                databaseServers
                    .Distinct()
                    .OrderBy(d => d.Name)
                    .ToList();
        }

        /// <summary>
        /// Will update a database server
        /// </summary>
        /// <param name="databaseServer">The database server to update</param>
        /// <returns>Returns the updated database server</returns>
        public async Task<RestDatabaseServer> UpdateDatabaseServerAsync(RestDatabaseServer databaseServer)
        {
            var dbId = databaseServer.DatabaseServerId;

            // This PUT puts the id in the URL, unlike the container update, which sends the id
            // only in the body.
            using (var response = await RestClient.SendRequestAsync(
                TmServiceBasePathV1 + "/dbservers/"+databaseServer.DatabaseServerId, HttpMethod.Put, databaseServer).ConfigureAwait(false))
            {
               
                return await GetDatabaseServerAsync(dbId);
            }
        }

        /// <summary>
        /// Will delete a database server
        /// </summary>
        /// <param name="databaseServerId">The Guid Id of the database server to delete</param>
        /// <returns>Returns an empty object</returns>
        public async Task DeleteDatabaseServerAsync(Guid databaseServerId)
        {
            using(var response = await RestClient.SendRequestAsync(string.Format("{0}/dbservers/{1}", TmServiceBasePathV1, databaseServerId), HttpMethod.Delete).ConfigureAwait(false))
            { }
        }
        #endregion

        #region TranslationMemories

        /// <summary>
        /// Will get a batch of translation memories in organization based on RestTranslationMemoryQuery
        /// </summary>
        /// <param name="translationMemoryQuery"> The query to use when retrieve the translation memories</param>
        /// <returns>Returns the translation memories</returns>
        public async Task<RestPagedResponse<TranslationMemory>> GetTranslationMemoriesAsync(TranslationMemoryQuery translationMemoryQuery)
        {
            string path = CreateGetTMsPath(translationMemoryQuery);

            using (var response = await RestClient.SendRequestAsync(path, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestPagedResponse<TranslationMemory>>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Will get all translation memories in organization
        /// </summary>
        /// <param name="includeProjectTms">Include project translation memories in list</param>
        /// <returns>Returns all translation memories</returns>
        public async Task<List<TranslationMemory>> GetTranslationMemoriesAsync(bool includeProjectTms = false)
        {
            // The page size of 25 also serves as the stop test below: a page shorter than Top is
            // taken as the last one.
            var query = new TranslationMemoryQuery()
            {
                Top = 25,
                Skip = 0,
                IncludeProjectTms = includeProjectTms
            };

            var r = await GetTranslationMemoriesAsync(query).ConfigureAwait(false);

            var tms = new List<TranslationMemory>();
            if (r.Items == null || !r.Items.Any())
                return tms;

            if (r.Items.Count > 0)
            {
                tms.AddRange(r.Items);
                query.Skip += r.Items.Count;
            }

            // iterate while we are able to find tms on the server
            while (true)
            {
                // A full page means more TMs may follow. If the total is an exact multiple of Top,
                // one extra request returns empty items and ends the loop.
                if (r.Items.Count != query.Top)
                    return tms;

                r = await GetTranslationMemoriesAsync(query).ConfigureAwait(false);

                // A null or empty page ends paging. Without this check, the Count test above would
                // throw on null items.
                if (r.Items == null || !r.Items.Any())
                    return tms;

                tms.AddRange(r.Items);
                query.Skip += r.Items.Count;
            }


        }

        /// <summary>
        /// Server-hosted (on-premise) clients use the versioned tm-service route. Any other location uses
        /// "/translation-memories", and every TM create, get, update and delete call goes through
        /// this choice.
        /// </summary>
        private string GetServiceLocationTmPath()
        {
            return ClientSettings.Location == ServiceLocation.OnPremise
                ? TmServiceBasePathV1 + "/tms"
                : "/translation-memories";
        }
        private string CreateGetTMsPath(TranslationMemoryQuery translationMemoryQuery)
        {
            string filterStart = "&$filter=";
            // A TM counts as a non-project TM when it has no metadata, has IsProjectTm set to
            // 'false', or has no metadata entry whose key is IsProjectTm.
            string projectTmFilter = "(not Metadata/any() or Metadata/any(m: m/Key eq 'IsProjectTm' and m/Value eq 'false') or not Metadata/any(m: m/Key eq 'IsProjectTm'))";

            StringBuilder path = new StringBuilder();
            path.Append(GetServiceLocationTmPath());
            path.Append("?$count=true");
            // IncludeSubLocations is sent only together with a location; without a location the
            // server sees neither parameter.
            if (!string.IsNullOrEmpty(translationMemoryQuery.Location))
            {
                 path.Append($"&$location={Uri.EscapeDataString(translationMemoryQuery.Location)}");
                 path.Append($"&$includeSubLocations={translationMemoryQuery.IncludeSubLocations}");
            }

            // Skip and top are always present. The filter has to be appended after them, because
            // CreateGetTMsPath returns path plus filter as a single string.
            path.Append($"&$skip={translationMemoryQuery.Skip}&$top={translationMemoryQuery.Top}&$orderby=Name asc");

            string pathAndSkipAndTop = path.ToString();

            string filter = "";

            if (!string.IsNullOrEmpty(translationMemoryQuery.OwnerId))
            { 
                // OwnerId is placed inside the quotes as given. Only the server-side value is
                // lower-cased, so a caller passing mixed case gets no match.
                filter = $"{filterStart}(tolower(OwnerId) eq '{translationMemoryQuery.OwnerId}')";
            }

            if (!translationMemoryQuery.IncludeProjectTms)
            {
                filter += string.IsNullOrEmpty(filter) ? filterStart : " and ";
                filter += projectTmFilter;
            }
                
            string languageDirectionFilter = CreateGetTMsLanguageDirectionFilter(translationMemoryQuery);

            if (!string.IsNullOrEmpty(languageDirectionFilter))
            {
                filter += string.IsNullOrEmpty(filter) ? filterStart : " and ";
                filter += languageDirectionFilter;
            }

            // filter only equals filterStart if a part appended the prefix and then nothing after
            // it; neither branch above does that, so any non-empty filter is appended whole.
            if (filter != filterStart)
            {
                pathAndSkipAndTop += filter;
            }

            return pathAndSkipAndTop;
        }

        /// <summary>
        /// Builds a single any() clause over LanguageDirections. Sources are OR-ed together,
        /// targets are OR-ed together, and the two groups are AND-ed, so both must hold for the
        /// same direction. Example: sources en-us,de-de and target fr-fr give
        /// "(LanguageDirections/any(ld: (tolower(ld/Source) eq 'en-us' or tolower(ld/Source) eq
        /// 'de-de') and (tolower(ld/Target) eq 'fr-fr')))".
        /// </summary>
        private static string CreateGetTMsLanguageDirectionFilter(TranslationMemoryQuery translationMemoryQuery)
        {
            string start = "(LanguageDirections/any(ld: ";

            // Codes are lower-cased before being compared against the lower-cased server value.
            string sourceFilter = "tolower(ld/Source) eq '{0}'";
            string targetFilter = "tolower(ld/Target) eq '{0}'";

            string languageDirectionFilter = "";
            // source
            if (translationMemoryQuery.SourceLanguageCodes != null && translationMemoryQuery.SourceLanguageCodes.Any())
            {
                languageDirectionFilter = start;
                StringBuilder srcPart = new StringBuilder();
                foreach (var lc in translationMemoryQuery.SourceLanguageCodes)
                {
                    srcPart.Append(srcPart.Length == 0 ? "(" : " or ");
                    srcPart.Append(string.Format(sourceFilter, lc?.ToLowerInvariant()));
                }
                srcPart.Append(")");
                languageDirectionFilter += srcPart;
            }

            // target
            if (translationMemoryQuery.TargetLanguageCodes != null && translationMemoryQuery.TargetLanguageCodes.Any())
            {
                // When there is no source part, the target part opens the any() clause itself
                // instead of being joined with " and ".
                languageDirectionFilter += languageDirectionFilter == "" ? start : " and ";

                StringBuilder trgPart = new StringBuilder();
                foreach (var lc in translationMemoryQuery.TargetLanguageCodes)
                {
                    trgPart.Append(trgPart.Length == 0 ? "(" : " or ");
                    trgPart.Append(string.Format(targetFilter, lc?.ToLowerInvariant()));
                }
                trgPart.Append(")");
                languageDirectionFilter += trgPart;
            }

            // Closes the any( call and its outer parenthesis. It is skipped when both lists are
            // null or empty, so the method returns "" and no language clause is added.
            if (!string.IsNullOrEmpty(languageDirectionFilter))
            {
                languageDirectionFilter += "))";
            }

            return languageDirectionFilter;
        }




        /// <summary>
        /// Will create a new translation memory or returns error if not possible.
        /// </summary>
        /// <param name="tm"> The new translation memory to be created </param>
        /// <returns>Returns the created translation memory columns</returns>
        public async Task<TranslationMemory> CreateTranslationMemoryAsync(TranslationMemory tm)
        {
            var path = GetServiceLocationTmPath();

            using (var resp = await RestClient.SendRequestAsync(path, HttpMethod.Post, tm).ConfigureAwait(false))
            {
                var tmId = JsonConvertHelper.TryDeserializeObject<Guid>(await resp.Content.ReadAsStringAsync());
                return await GetTranslationMemoryAsync(tmId);
            }
        }

        /// <summary>
        /// Will return the translation memory for a given guid Id
        /// </summary>
        /// <param name="tmId"> Id of translation memory</param>
        /// <returns>Returns the translation memory</returns>
        public async Task<TranslationMemory> GetTranslationMemoryAsync(Guid tmId)
        {
            var path = GetServiceLocationTmPath();

            using (var getResponse = await RestClient.SendRequestAsync(path + "/" + tmId, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<TranslationMemory>(await getResponse.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        ///  Will update a new translation memory or returns error if not possible.
        /// </summary>
        /// <param name="tm">The translation memory to be updated</param>
        /// <returns>Returns the updated translation memory</returns>
        public async Task<TranslationMemory> UpdateTranslationMemoryAsync(TranslationMemory tm)
        {
            var path = GetServiceLocationTmPath();

            // The TM PUT goes to the collection path, so the server finds the TM by the id in the
            // body. That same id is then used to read it back.
            using (var resp = await RestClient.SendRequestAsync(path, HttpMethod.Put, tm).ConfigureAwait(false))
            {
              return await GetTranslationMemoryAsync(tm.TranslationMemoryId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Will delete a translation memory
        /// </summary>
        /// <param name="tmId">Guid Tm Id</param>
        /// <returns>Returns an empty object</returns>
        public async Task DeleteTranslationMemoryAsync(Guid tmId)
        {
            var path = GetServiceLocationTmPath();

            using (var response = await RestClient.SendRequestAsync(path + "/" + tmId, HttpMethod.Delete).ConfigureAwait(false))
            { }
        }

        /// <summary>
        /// Will return the organization that the resource group path supplied resides in.
        /// </summary>
        /// <param name="resourceGroupPath">The resource group path to look for e.g /Root Organization/Projects</param>
        /// <returns>The organization that was found containing the resource group path</returns>
        public async Task<string> GetOrganizationIdFromPathAsync(string resourceGroupPath)
        {
            // The path string is sent as the request body, not as a query parameter.
            using (var response = await RestClient.SendRequestAsync("/api/resource-management/v1/retrievebypath/organization", HttpMethod.Post, resourceGroupPath).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<string>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Will return the resource id that the resource path supplied resides in.
        /// </summary>
        /// <param name="resourcePath">The resource path to look for e.g /Root Organization/Projects</param>
        /// <param name="resourceType">The resource type to look for e.g "resourcegroup"</param>
        /// <returns>The id of the resource that was found at the resource path</returns>
        public async Task<string> GetResourceIdFromPathAsync(string resourcePath, string resourceType)
        {
            // An anonymous object is used so the JSON body carries the exact property names path
            // and resourceTypeName.
            var path = new { path = resourcePath, resourceTypeName = resourceType };
            using (var response = await RestClient.SendRequestAsync("/api/resource-management/v1/retrievebypath/resource", HttpMethod.Post, path).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<string>(await response.Content.ReadAsStringAsync());
            }
        }

        #endregion

        #region FieldTemplates

        /// <summary>
        /// Returns the field templates on the given Tm
        /// </summary>
        /// <param name="includeTmSpecificTemplates">Indicates if tm specific templates should be included in the result or not</param>
        /// <param name="top">Amount of field templates to retrieve</param>
        /// <param name="skip">Amount of field templates to skip</param>
        /// <returns>Returns the field templates on the Tm</returns>
        public async Task<List<RestFieldTemplate>> GetFieldTemplatesAsync(bool includeTmSpecificTemplates = true, int top = 25, int skip = 0)
        {
            var templates = new List<RestFieldTemplate>();
            var pageCount = 0;

            do
            {
                using (var response = await RestClient.SendRequestAsync(CreateGetFieldTemplatesPath(includeTmSpecificTemplates, top, skip), HttpMethod.Get).ConfigureAwait(false))
                {
                    var r = JsonConvertHelper.TryDeserializeObject<RestPagedResponse<RestFieldTemplate>>(await response.Content.ReadAsStringAsync());

                    pageCount = r.Items.Count;
                    if (r.Items.Count > 0)
                    {
                        templates.AddRange(r.Items);
                    }

                    skip += pageCount;
                }
            }
            while (pageCount > 0 && pageCount == top); // fetch again and again until we get less templates than 'top'

            return
                templates
                    .Distinct()
                    .OrderBy(c => c.Name)
                    .ToList();
        }

        /// <summary>
        /// Returns a field template by id
        /// </summary>
        /// <param name="fieldTemplateId">Id of the field template to be retrieved</param>
        /// <returns>Returns the field template</returns>
        public async Task<RestFieldTemplate> GetFieldTemplateAsync(Guid fieldTemplateId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}", FieldServiceBasePath, fieldTemplateId), HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestFieldTemplate>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Creates a field template based on the RestFieldTemplate provided
        /// </summary>
        /// <param name="fieldTemplate">Field template to be created</param>
        /// <returns>Returns the created field template</returns>
        public async Task<RestFieldTemplate> CreateFieldTemplateAsync(RestFieldTemplate fieldTemplate)
        {
            using (var response = await RestClient.SendRequestAsync(FieldServiceBasePath + "/templates", HttpMethod.Post, fieldTemplate).ConfigureAwait(false))
            {
                var fieldTemplateId = JsonConvertHelper.TryDeserializeObject<Guid>(await response.Content.ReadAsStringAsync());
                return await GetFieldTemplateAsync(fieldTemplateId);
            }
        }

        /// <summary>
        /// Updates a field template based on the RestFieldTemplate provided
        /// </summary>
        /// <param name="fieldTemplate">Field template to be updated</param>
        /// <returns>Returns the updated field template</returns>
        public async Task<RestFieldTemplate> UpdateFieldTemplateAsync(RestFieldTemplate fieldTemplate)
        {
            var fieldTemplateId = fieldTemplate.FieldTemplateId;
            using (await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}", FieldServiceBasePath, fieldTemplateId), HttpMethod.Put, fieldTemplate).ConfigureAwait(false))
            {
                return await GetFieldTemplateAsync(fieldTemplateId);
            }
        }

        /// <summary>
        /// Patches a field template based on the RestFieldTemplate provided
        /// </summary>
        /// <param name="fieldTemplate">Field template to be patched</param>
        /// <returns>Returns the updated field template</returns>
        public async Task<RestFieldTemplate> PatchFieldTemplateAsync(RestFieldTemplate fieldTemplate)
        {
            var fieldTemplateId = fieldTemplate.FieldTemplateId;

            // The four fields always go out as replace operations, so null values on the template
            // are also sent as replacements.
            var patchRequest = new object[]
            {
                new {op = "replace", path = "/name", value = fieldTemplate.Name},
                new {op  = "replace", path = "/description", value = fieldTemplate.Description},
                new {op = "replace", path = "/isTmSpecific", value = fieldTemplate.IsTmSpecific},
                new {op = "replace", path = "/fields", value = fieldTemplate.Fields},
            };

            using (
                await
                    RestClient.SendRequestAsync(
                        string.Format("{0}/templates/{1}", FieldServiceBasePath, fieldTemplateId),
                        new HttpMethod("PATCH"),
                        patchRequest).ConfigureAwait(false))
            {
                return await GetFieldTemplateAsync(fieldTemplateId);
            }
        }

        /// <summary>
        /// The server orders by Name, and the paging loop re-sorts by Name after Distinct anyway.
        /// </summary>
        private static string CreateGetFieldTemplatesPath(bool includeTmSpecificTemplates, int top, int skip)
        {
            string isTmSpecificFilter = "&$filter=(IsTmSpecific eq false)";
            string path = $"{FieldServiceBasePath}/templates?$top={top}&$skip={skip}&$orderby=Name asc";

            if (!includeTmSpecificTemplates)
                path += isTmSpecificFilter;

            return path;
        }

        /// <summary>
        /// Deletes a field template
        /// </summary>
        /// <param name="fieldTemplateId">Guid Field template Id</param>
        /// <returns>Returns an empty object</returns>
        public async Task DeleteFieldTemplateAsync(Guid fieldTemplateId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}", FieldServiceBasePath, fieldTemplateId), HttpMethod.Delete).ConfigureAwait(false))
            { }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Returns all the fields of a field template based on the fieldTemplateId
        /// </summary>
        /// <param name="fieldTemplateId">The guid to identify the field template</param>
        /// <returns>Returns all fields of a particular field template</returns>
        public async Task<List<RestField>> GetFieldsAsync(Guid fieldTemplateId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/fields", FieldServiceBasePath, fieldTemplateId), HttpMethod.Get).ConfigureAwait(false))
            {
                // Unlike most calls here, this one checks the status explicitly before
                // deserializing.
                response.EnsureSuccessStatusCode();
                return JsonConvertHelper.TryDeserializeObject<List<RestField>>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Returns a particular field of a particular field template
        /// </summary>
        /// <param name="fieldTemplateId">The guid fieldTemplateId</param>
        /// <param name="fieldId">The guid Id of the field to be retrieved</param>
        /// <returns>Returns the field</returns>
        public async Task<RestField> GetFieldAsync(Guid fieldTemplateId, Guid fieldId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/fields/{2}", FieldServiceBasePath, fieldTemplateId, fieldId), HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestField>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Adds a field to a particular field template
        /// </summary>
        /// <param name="fieldTemplateId">Id of the field template the new field is to added to</param>
        /// <param name="field">The field being added</param>
        /// <returns>Returns the added field</returns>
        public async Task<RestField> AddFieldAsync(Guid fieldTemplateId, RestField field)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/fields", FieldServiceBasePath, fieldTemplateId), HttpMethod.Post, field).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var fieldId = JsonConvertHelper.TryDeserializeObject<Guid>(await response.Content.ReadAsStringAsync());
                return await GetFieldAsync(fieldTemplateId, fieldId);
            }
        }
        /// <summary>
        /// Updates a field to a particular field template
        /// </summary>
        /// <param name="fieldTemplateId">Id of the field template the field belongs to</param>
        /// <param name="field">The field being updated</param>
        /// <returns>Returns the updated field</returns>
        public async Task<RestField> UpdateFieldAsync(Guid fieldTemplateId, RestField field)
        {
            var fieldId = field.FieldId;
            using (await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/fields/{2}", FieldServiceBasePath, fieldTemplateId, field.FieldId), HttpMethod.Put, field).ConfigureAwait(false))
            {
                return await GetFieldAsync(fieldTemplateId, fieldId);
            }
        }
        /// <summary>
        /// Deletes a field 
        /// </summary>
        /// <param name="fieldTemplateId">The id of the field template the field resides on</param>
        /// <param name="fieldId">The Id of the field being deleted</param>
        /// <returns>Returns an empty object</returns>
        public async Task DeleteFieldAsync(Guid fieldTemplateId, Guid fieldId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/fields/{2}", FieldServiceBasePath, fieldTemplateId, fieldId), HttpMethod.Delete).ConfigureAwait(false))
            { }
        }

        #endregion

        #region LanguageResources

        /// <summary>
        /// Returns the language resource templates on the system and specified in the query
        /// </summary>
        /// <param name="includeTmSpecificTemplates">Indicates if tm specific templates should be included in the result or not</param>
        /// <param name="top">Amount of language resource templates to retrieve</param>
        /// <param name="skip">Amount of language resource templates to skip</param>
        /// <returns>Returns the language resource templates</returns>
        public async Task<List<RestLanguageResourceTemplate>> GetLanguageResourceTemplatesAsync(bool includeTmSpecificTemplates = true, int top = 25, int skip = 0)
        {
            var templates = new List<RestLanguageResourceTemplate>();
            var pageCount = 0;

            do
            {
                using (var response = await RestClient.SendRequestAsync(CreateGetLanguageResourceTemplatesPath(includeTmSpecificTemplates, top, skip), HttpMethod.Get).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();

                    var r = JsonConvertHelper.TryDeserializeObject<RestPagedResponse<RestLanguageResourceTemplate>>(await response.Content.ReadAsStringAsync());
                    pageCount = r.Items.Count;
                    if (r.Items.Count > 0)
                    {
                        templates.AddRange(r.Items);
                    }

                    skip += pageCount;
                }
            }
            while (pageCount > 0 && pageCount == top); // fetch again and again until we get less templates than 'top'

            return
                templates
                    .Distinct()
                    .OrderBy(c => c.Name)
                    .ToList();
        }

        /// <summary>
        /// Patches a language resource template based on the RestLanguageResourceTemplate provided
        /// </summary>
        /// <param name="template">Language resource template to be patched</param>
        /// <returns>Returns the updated language resource template</returns>
        public async Task<RestLanguageResourceTemplate> PatchLanguageResourceTemplateAsync(RestLanguageResourceTemplate template)
        {
            var templateId = template.LanguageResourceTemplateId;

            // Every listed property is replaced, so the template must carry all of them, not only
            // the ones being changed.
            var patchRequest = new object[]
            {
                new {op = "replace", path = "/name", value = template.Name},
                new {op  = "replace", path = "/description", value = template.Description},
                new {op = "replace", path = "/isTmSpecific", value = template.IsTmSpecific},
                new {op = "replace", path = "/languageResources", value = template.LanguageResources},
            };

            using (
                await
                    RestClient.SendRequestAsync(
                        $"{LangResourceServiceBasePath}/templates/{templateId}",
                        new HttpMethod("PATCH"),
                        patchRequest).ConfigureAwait(false))
            {
                return await GetLanguageResourceTemplateAsync(templateId);
            }


        }

        private static string CreateGetLanguageResourceTemplatesPath(bool includeTmSpecificTemplates, int top, int skip)
        {
            string isTmSpecificFilter = "&$filter=(IsTmSpecific eq false)";
            // No $orderby is sent here, so the order of pages depends on the server. The final
            // list is still sorted by Name.
            string path = $"{LangResourceServiceBasePath}/templates?$top={top}&$skip={skip}";
            if (!includeTmSpecificTemplates)
                path += isTmSpecificFilter;

            return path;
        }

        /// <summary>
        /// Returns the language resource template based on the guid provided
        /// </summary>
        /// <param name="languageResourceTemplateId">Id of the language resource template to be retrieved</param>
        /// <returns>Returns the language resource template retrieved</returns>
        public async Task<RestLanguageResourceTemplate> GetLanguageResourceTemplateAsync(Guid languageResourceTemplateId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}", LangResourceServiceBasePath, languageResourceTemplateId), HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestLanguageResourceTemplate>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Creates a language resource template based on the RestLanguageResourceTemplate object provided
        /// </summary>
        /// <param name="template">Language resource template to create</param>
        /// <returns>Returns the language resource template created</returns>
        public async Task<RestLanguageResourceTemplate> CreateLanguageResourceTemplateAsync(RestLanguageResourceTemplate template)
        {
            // This create path ends with a slash, unlike the other template routes.
            using (var response = await RestClient.SendRequestAsync(LangResourceServiceBasePath + "/templates/", HttpMethod.Post, template).ConfigureAwait(false))
            {
                var templateId = JsonConvertHelper.TryDeserializeObject<Guid>(await response.Content.ReadAsStringAsync());
                return await GetLanguageResourceTemplateAsync(templateId);
            }
        }

        /// <summary>
        /// Updates a language resource template based on the RestLanguageResourceTemplate object provided
        /// </summary>
        /// <param name="template">Language resource template to update</param>
        /// <returns>Returns the language resource template updated</returns>
        public async Task<RestLanguageResourceTemplate> UpdateLanguageResourceTemplateAsync(RestLanguageResourceTemplate template)
        {
            var templateId = template.LanguageResourceTemplateId;
            using (await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}", LangResourceServiceBasePath, templateId), HttpMethod.Put, template).ConfigureAwait(false))
            {
                return await GetLanguageResourceTemplateAsync(templateId);
            }
        }

        /// <summary>
        /// Deletes a language resource template based on the id provided
        /// </summary>
        /// <param name="templateId">Id of the language template being deleted</param>
        /// <returns>Returns an empty object</returns>
        public async Task DeleteLanguageResourceTemplateAsync(Guid templateId)
        {
            using (await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}", LangResourceServiceBasePath, templateId), HttpMethod.Delete).ConfigureAwait(false))
            { }
        }

        /// <summary>
        /// Gets all the languages resources of a given language resource template
        /// </summary>
        /// <param name="languageResourceTemplateId">The Id of the language template from which the language resources are to be taken from</param>
        /// <returns>Returns the language resources of a particular language template</returns>
        public async Task<List<RestLanguageResource>> GetLanguageResourcesAsync(Guid languageResourceTemplateId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/resources", LangResourceServiceBasePath, languageResourceTemplateId), HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<List<RestLanguageResource>>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Retrieves a language resource based on its id given its language template id
        /// </summary>
        /// <param name="languageResourceTemplateId">The guid id used to identify the language template the language template need be retrieved from</param>
        /// <param name="languageResourceId">The guid id used to identify the language resource to retrieve</param>
        /// <returns>Returns the given language resource template</returns>
        public async Task<RestLanguageResource> GetLanguageResourceAsync(Guid languageResourceTemplateId, Guid languageResourceId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/resources/{2}", LangResourceServiceBasePath, languageResourceTemplateId, languageResourceId), HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestLanguageResource>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Adds a language resource to a language template given a RestLanguageResource object
        /// </summary>
        /// <param name="languageResourceTemplateId">The guid id of the language template identifying the target language template to add the language resource to</param>
        /// <param name="languageResource">The language resource the user is trying to add</param>
        /// <returns>Returns the language resource which was added</returns>
        public async Task<RestLanguageResource> AddLanguageResourceAsync(Guid languageResourceTemplateId, RestLanguageResource languageResource)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/resources", LangResourceServiceBasePath, languageResourceTemplateId), HttpMethod.Post, languageResource).ConfigureAwait(false))
            {

                var languageResourceId = JsonConvertHelper.TryDeserializeObject<Guid>(await response.Content.ReadAsStringAsync());
                return await GetLanguageResourceAsync(languageResourceTemplateId, languageResourceId);
            }
        }

        /// <summary>
        /// Updates a language resource based on the RestLanguageResource provided
        /// </summary>
        /// <param name="languageResourceTemplateId">The guid id of the languageTemplate where the language resource resides on</param>
        /// <param name="languageResource">The languageResource which exists on the languageResource, it will be located using its guid Id and then updated.</param>
        /// <returns>Returns the updated language resource</returns>
        public async Task<RestLanguageResource> UpdateLanguageResourceAsync(Guid languageResourceTemplateId, RestLanguageResource languageResource)
        {
            var languageResourceId = languageResource.LanguageResourceId;
            using (await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/resources/{2}", LangResourceServiceBasePath, languageResourceTemplateId, languageResourceId), HttpMethod.Put, languageResource).ConfigureAwait(false))
            {
                return await GetLanguageResourceAsync(languageResourceTemplateId, languageResourceId);
            }
        }

        /// <summary>
        /// Deletes a language resource from a language template given The id of the language template, and id of the languageResource
        /// </summary>
        /// <param name="languageResourceTemplateId">The id of the language template the language resource resides on</param>
        /// <param name="languageResourceId">The language resource Id </param>
        /// <returns>Returns an empty object</returns>
        public async Task DeleteLanguageResourceAsync(Guid languageResourceTemplateId, Guid languageResourceId)
        {
            using (var response = await RestClient.SendRequestAsync(string.Format("{0}/templates/{1}/resources/{2}", LangResourceServiceBasePath, languageResourceTemplateId, languageResourceId), HttpMethod.Delete).ConfigureAwait(false))
            { }
        }

        #endregion

        #region Container and Translation Memory Management
        /// <summary>
        /// Will get the translation memories of the container based on the containerId provided
        /// </summary>
        /// <param name="containerId"> The guid Id used to identify the container to retrieve</param>
        /// <returns>Returns the translation memories of the container</returns>
        public async Task<List<TranslationMemory>> GetTranslationMemoriesByContainerIdAsync(Guid containerId)
        {
            using (var response =
                await
                    RestClient.SendRequestAsync($"{TmServiceBasePathV1}/containers/{containerId}?$expand=TranslationMemories",
                        HttpMethod.Get).ConfigureAwait(false))
            {
                // Only the TranslationMemories array is read from the expanded container; the
                // other container fields are ignored.
                var definition = new
                {
                    TranslationMemories = new List<TranslationMemory>()
                };

                // This call uses Newtonsoft directly instead of the helper, so malformed JSON
                // throws rather than going through TryDeserializeObject.
                var result = JsonConvert.DeserializeAnonymousType(await response.Content.ReadAsStringAsync(), definition);
                return result.TranslationMemories;
            }
        }

        #endregion

        #region Import and Export
        /// <summary>
        /// Export a tm
        /// </summary>
        /// <param name="tmId"> The Id of the TM to export</param>
        /// <param name="sourceLanguage">The source language, mandatory</param>
        /// <param name="targetLanguage">The target language , mandatory</param>
        /// <param name="filterExpression">Language codes must be IANA codes</param>
        /// <returns>Returns back a TranslationMemoryExport Id on which you can call GetBackgroundTaskOutputAsync when the TranslationMemoryExport is Status complete</returns>
        public async Task<TranslationMemoryExport> ExportTmAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestFilterExpression filterExpression)
        {
            // The language codes go into the query unescaped, and the filter is wrapped in an
            // object under the "filter" key.
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/export?source={sourceLanguage}&target={targetLanguage}",
                HttpMethod.Post, new
                {
                    filter = filterExpression
                }).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<TranslationMemoryExport>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Return a background export
        /// </summary>
        /// <param name="taskId"> The Id of the background task of type Guid</param>
        /// <returns> The bytes of the background exported results</returns>
        public async Task<byte[]> GetBackgroundTaskOutputAsync(Guid taskId)
        {
            // The body is returned as raw bytes and is not parsed as JSON, so it only makes sense
            // once the task has finished.
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tasks/{taskId}/output",
                 HttpMethod.Get))
            {
                return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Return a background export status
        /// </summary>
        /// <param name="taskId"> The Id of the background task of type Guid</param>
        /// <returns> The background task and its status</returns>
        public async Task<RestBackgroundTask> GetBackgroundTaskAsync(Guid taskId)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tasks/{taskId}",
                 HttpMethod.Get))
            {
                return JsonConvertHelper.TryDeserializeObject<RestBackgroundTask>(await response.Content.ReadAsStringAsync());
            }
        }


        #endregion

        #region Search

        /// <summary>
        /// Proccess a masked text search request.
        /// </summary>
        /// <param name="tmId"> The Id of the Tm</param>
        /// <param name="sourceLanguage">The source language</param>
        /// <param name="targetLanguage">The target language</param>
        /// <param name="search"> The restSearch containing the search terms.</param>
        /// <returns>Returns back the search results.</returns>
        public async Task<RestSearchResults> TextSearchAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestTextSearch search)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/search/text?source={sourceLanguage}&target={targetLanguage}", HttpMethod.Post, search).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestSearchResults>(await response.Content.ReadAsStringAsync());
            }
        }


        /// <summary>
        /// Perform a document search on the specified tm or tms with masked tags
        /// </summary>
        /// <param name="tmId"> Id of the tm </param>
        /// <param name="search"> The query to send with the request</param>
        /// <returns> The array of search results for each of the tms that were searched in the document search</returns>
        public async Task<RestSearchResults[]> DocumentSearchAsync(Guid tmId, RestDocumentSearch search)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/search/doc/masked", HttpMethod.Post, search).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestSearchResults[]>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Perform a concordance text search on a translation memory
        /// </summary>
        public async Task<RestSearchResults> ConcordanceSearchAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestConcordanceSearch search)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/search/concordance?source={sourceLanguage}&target={targetLanguage}", HttpMethod.Post, search).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestSearchResults>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Perform a subsegment and a segment search together, however this must have subsegmentsearchquery property not null in order to run a subsegment search
        /// </summary>
        /// <param name="tmId">Id of the tm</param>
        /// <param name="search">The query to send with the request</param>
        /// <returns>The array of search results for each of the tms that were searched in the subsegment document search</returns>
        public async Task<RestSegmentAndSubsegmentSearchResults[]> SubsegmentDocumentSearchAsync(Guid tmId, RestSubsegmentDocumentSearch search)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/search/subsegment", HttpMethod.Post, search).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestSegmentAndSubsegmentSearchResults[]>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Performs a subsegment and segment GS v.11.1.3 (without rest containers) search on a tm, having those that have a positive segment or subsegment result.
        /// </summary>
        /// <param name="search">Parameters to use for this search</param>
        public async Task<LegacySegmentAndSubsegmentSearchResults[]> SegmentAndSubsegmentMultiTmSearchAsync(PostSegmentAndSubsegmentSearch search)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/search/segmentAndsubsegment", HttpMethod.Post, search).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<LegacySegmentAndSubsegmentSearchResults[]>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Perform a subsegment search
        /// </summary>
        /// <param name="tmId">Id of the tm</param>
        /// <param name="search">The query to send with the request</param>
        public async Task<RestSubsegmentSearchResultsCollection[]> SubsegmentSegmentSearchAsync(Guid tmId, RestSubsegmentSearch search)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/search/subsegment-only", HttpMethod.Post, search).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestSubsegmentSearchResultsCollection[]>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }
        #endregion
        #region Translation Units


        /// <summary>
        /// Get the number of translation units in a translation memory.
        /// </summary>
        /// <param name="tmId"> The Id of the TM</param>
        /// <param name="sourceLanguage">The source language, mandatory can not be empty and must exist</param>
        /// <param name="targetLanguage">The target language can not be empty and must exist</param>
        /// <returns>Returns a string representing the number of Translation Unit in the specified Translation Memory for the corresponding language direction</returns>
        public async Task<int> GetTuCountAsync(Guid tmId, string sourceLanguage, string targetLanguage)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/count?source={sourceLanguage}&target={targetLanguage}",
                HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<int>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Get a regular sub set of the translation units in a translation memory.
        /// </summary>
        /// <param name="tmId"> The Id of the TM</param>
        /// <param name="sourceLanguage">The source language, mandatory</param>
        /// <param name="targetLanguage">The target language, mandatory</param>
        /// <param name="startTuId">The start index of the TU we need to start the searching from</param>
        /// <param name="count">The number of TUs required.</param>
        /// <param name="filter">The filter expression.</param>
        /// <returns>Returns a BcmDocument containing the Translations Unit for the given TM</returns>
        [Obsolete("This method is deprecated. Please use GetTranslationUnitsAsync with RestRegularIterator instead.")]
        public async Task<Garletor.Core.Bcm.BcmModel.Document> GetTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, int startTuId, int count, RestFilterExpression filter = null)
        {

            // for gs 11 that supports tm shards(filtering), we must use the filter end point, 
            if (filter != null)
            {
                // With a filter, the POST filter endpoint is used. Both branches cancel after
                // TranslationUnitFilterTimeOut, that is 600 seconds.
                using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/filter?source={sourceLanguage}&target={targetLanguage}&starttuId={startTuId}&count={count}",
                HttpMethod.Post, filter,
                      new CancellationTokenSource(TimeSpan.FromSeconds(TranslationUnitFilterTimeOut)).Token).ConfigureAwait(false))
                {
                    return JsonConvertHelper.TryDeserializeObject<Garletor.Core.Bcm.BcmModel.Document>(await response.Content.ReadAsStringAsync());
                }
            }


            // otherwise use the old path with no filtering param
            using (var response =
                await
                    RestClient.SendRequestAsync(
                        $"{TmServiceBasePathV1}/tms/{tmId}/tus?source={sourceLanguage}&target={targetLanguage}&starttuId={startTuId}&count={count}",
                        HttpMethod.Get, null,
                        new CancellationTokenSource(TimeSpan.FromSeconds(TranslationUnitFilterTimeOut)).Token)
                        .ConfigureAwait(false))
            {
                return
                    JsonConvertHelper.TryDeserializeObject<Garletor.Core.Bcm.BcmModel.Document>(
                        await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Get a regular iterator for translation units in a translation memory.
        /// </summary>
        /// <param name="tmId"> The Id of the TM</param>
        /// <param name="sourceLanguage">The source language, mandatory</param>
        /// <param name="targetLanguage">The target language, mandatory</param>
        /// <param name="iterator">The values of the iterator</param>
        /// <returns>Returns a RestRegularIteratorResult containing the Translations Unit for the given TM</returns>
        public async Task<RestRegularIteratorResult> GetTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestRegularIterator iterator)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/iterator?source={sourceLanguage}&target={targetLanguage}",
                HttpMethod.Post, iterator,
                      new CancellationTokenSource(TimeSpan.FromSeconds(TranslationUnitFilterTimeOut)).Token).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestRegularIteratorResult>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Get a subset of duplicated translation units in a translation memory.
        /// </summary>
        /// <param name="tmId"> The Id of the TM</param>
        /// <param name="sourceLanguage">The source language, mandatory</param>
        /// <param name="targetLanguage">The target language, mandatory</param>
        /// <param name="iterator">The values of the iterator</param>
        /// <returns>Returns a RestDuplicateIteratorResult containing the Translations Unit for the given TM</returns>
        public async Task<RestDuplicateIteratorResult> GetDuplicateTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestDuplicateIterator iterator)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/duplicate?source={sourceLanguage}&target={targetLanguage}",
                HttpMethod.Post, iterator,
                      new CancellationTokenSource(TimeSpan.FromSeconds(TranslationUnitFilterTimeOut)).Token).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RestDuplicateIteratorResult>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Delete the given translation units from the given TM.
        /// </summary>
        /// <param name="tmId"> The Id of the TM</param>
        /// <param name="sourceLanguage">The source language, mandatory</param>
        /// <param name="targetLanguage">The target language, mandatory</param>
        /// <param name="translationUnitIds">The Translation Units which need to be deleted.</param>
        /// <returns>Returns the number of translation unit ids that were sent for deletion</returns>
        public async Task<int> DeleteTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, int[] translationUnitIds)
        {
            // The ids are joined into one path segment. Example: {3,7,9} becomes
            // ".../tus/en-us/de-de/3,7,9". An empty array leaves the segment empty.
            var ids = string.Join(",", translationUnitIds);

            using (await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}/{ids}",
              HttpMethod.Delete).ConfigureAwait(false))
            {
                // This returns the number of ids requested, not a count confirmed by the server.
                return translationUnitIds.Length;
            }
        }

        /// <summary>
        /// Deletes a range of translation units between the given start id ands start id + count
        /// </summary>
        public async Task<int> DeleteTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, int startTuId, int count, RestFilterExpression filter = null)
        {
            // This DELETE carries the filter as its body. The count returned is
            // ProcessedTranslationUnits from the response, and 0 if that field is missing.
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}?starttuId={startTuId}&count={count}",
              HttpMethod.Delete, filter).ConfigureAwait(false))
            {
                var definition = new
                {
                    ProcessedTranslationUnits = 0
                };

                var result = JsonConvert.DeserializeAnonymousType(await response.Content.ReadAsStringAsync(), definition);
                return result.ProcessedTranslationUnits;
            }
        }

        /// <summary>
        /// Deletes the Translations Units in the request
        /// </summary>
        /// <param name="tmId"> Id of the tm </param>
        /// <param name="drtu"> The deleteRequest containing the set of Translation Units to be deleted from a given Tm</param>
        /// <param name="sourceLanguage">The source language, mandatory</param>
        /// <param name="targetLanguage">The target language, mandatory</param>
        /// <returns> The result of the delete operation, that is, how many elements were deleted from the given Tm</returns>
        public async Task<string> DeleteTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, DeleteRequestTranslationUnit drtu = null)
        {
            // This overload uses the unversioned tm-service base path, unlike the other
            // translation unit calls.
            using (var response =
                await
                    RestClient.SendRequestAsync($"{TmServiceBasePath}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}",
                        HttpMethod.Delete, drtu).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<ResponseDeleteTu>(await response.Content.ReadAsStringAsync()).Status;
            }
        }

        /// <summary>
        /// Update a set of translation units in the TM, both language directions must be present in the TM for the update to be done.
        /// </summary>
        /// <param name="tmId">Tm Id containing the translation units.</param>
        /// <param name="update">A list of translation units and the properties that have to be updated.</param>
        /// <returns> The list of the updated Translation Units. </returns>
        public async Task<List<RestImportResult>> UpdateTranslationUnitsAsync(Guid tmId, RestUpdateBcmTranslationUnitUsingId update)
        {

            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/doc/by-id",
                 HttpMethod.Put, update).ConfigureAwait(false))
            {

                return JsonConvertHelper.TryDeserializeObject<List<RestImportResult>>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Add a new translation unit into the TM. 
        /// If the tm already contains a translation unit with the same source and target hash, the translation unit will be updated, otherwise a new one will be created.
        /// By default both language directions must be present in the TM for the update to be done. To change this behavior, you need to set the properties to the proper value. Defaults are:
        /// - AllowCreateLanguageDirection false -> if the TM doesnt contain the required language direction, the tu is not added or updated.
        /// - AllowCreateTranslationUnit true -> if the TM already contains a translation unit with the same source and target hash, the translation unit will be updated, otherwise a new one will be created.
        /// </summary>
        /// <param name="tmId">Tm Id containing the translation units.</param>
        /// <param name="data">A list of translation units and the properties that have to be updated.</param>
        /// <returns> The list of the updated Translation Units. </returns>
        public async Task<List<RestImportResult>> AddTranslationUnitsAsync(Guid tmId, RestBcmTranslationUnit data)
        {

            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/doc",
                 HttpMethod.Post, data).ConfigureAwait(false))
            {

                return JsonConvertHelper.TryDeserializeObject<List<RestImportResult>>(await response.Content.ReadAsStringAsync());
            }
        }


        /// <summary>
        /// Add a new translation unit into the TM.
        /// By default both language directions must be present in the TM for the update to be done. To change this behavior, you need to set the properties to the proper value.
        /// The used values will be found from the appropriate service variables in the TM. If no default values are set, if the TM already contains a translation unit with the same source and target hash, the translation unit will be updated, otherwise a new one will be created, 
        /// and the language direction which doesn't exist and couldn't be created, will be no longer being imported.
        /// </summary>
        /// <param name="tmId">Tm Id containing the translation units.</param>
        /// <param name="update">A list of translation units to be updated or added to the TM.</param>
        /// <returns> The list of the updated Translation Units. </returns>
        public async Task<List<RestImportResult>> AddOrUpdateTranslationUnitsAsync(Guid tmId, RestUpdateBcmTranslationUnitUsingHash update)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/doc/by-hash",
                 HttpMethod.Put, update).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<List<RestImportResult>>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Import a tm
        /// </summary>
        /// <param name="tmId">The Id of the tm</param>
        /// <param name="sourceLanguage">The source language, mandatory</param>
        /// <param name="targetLanguage">The target language, mandatory</param>
        /// <param name="file">The bcm file containing the Translation Units</param>
        /// <param name="settings">The import settings</param>
        /// <returns>Returns the statistics of the imported/updated translation units.</returns>
        public async Task<TranslationMemoryImport> ImportTmAsync(Guid tmId, string sourceLanguage, string targetLanguage, string file, RestImportSettings settings)
        {
            // The file is opened at this point. A missing path throws before any request is sent.
            var content = new MultipartFormDataContent()
            {
                {new StreamContent(System.IO.File.OpenRead(file)), "File", System.IO.Path.GetFileName(file)},
                {new StringContent(JsonConvert.SerializeObject(settings), Encoding.UTF8, ContentTypeJson) , "settings"}
            };

            // The upload gets its own timeout of DefaultImportUploadTimeOut, that is 1200 seconds,
            // double the one used for unit filtering.
            using (var response = await RestClient.SendRequestAsync(
                $"{TmServiceBasePathV1}/tms/{tmId}/import?source={sourceLanguage}&target={targetLanguage}",
                 HttpMethod.Post, content,
                 new CancellationTokenSource(TimeSpan.FromSeconds(DefaultImportUploadTimeOut)).Token).ConfigureAwait(false))
            {

                return JsonConvertHelper.TryDeserializeObject<TranslationMemoryImport>(await response.Content.ReadAsStringAsync());
            }
        }
        #endregion

        #region Edit Tus, Queue based or not, with preview or not

        /// <summary>
        /// Edits a set of TranslationUnits based on the specified set of correction and replacement operations. 
        /// </summary>
        /// <param name="tmId"> Id of the tm </param>
        /// <param name="sourceLanguage"> Source language </param>
        /// <param name="targetLanguage"> Target language </param>
        /// <param name="editTus"> List containing a list of the edit operations that should be done on the Translations Units </param>
        /// <returns> Returns the total count of TranslationUnits having at least one edit operation applied on their content. </returns>
        public async Task<int> EditTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnits editTus)
        {

            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}/edit",
                 HttpMethod.Put, editTus).ConfigureAwait(false))
            {
                // Only TuCount is read. If the field is absent, the result defaults to 0.
                var definition = new
                {
                    TuCount = 0
                };
                var result = JsonConvert.DeserializeAnonymousType(await response.Content.ReadAsStringAsync(), definition);

                return result.TuCount;
            }
        }

        /// <summary>
        /// Edits a set of TranslationUnits based on the specified set of correction and replacement operations. Operations will be performed in-memory, after which the translation memory index will be updated.
        /// </summary>
        /// <param name="tmId"> Id of the tm </param>
        /// <param name="sourceLanguage"> Source language </param>
        /// <param name="targetLanguage"> Target language </param>
        /// <param name="editTus"> List containing a list of the edit operations that should be done on the Translations Units </param>
        /// <returns> Returns the total count of TranslationUnits having at least one edit operation applied on their content. </returns>
        public async Task<int> EditTranslationUnitsWithIteratorAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnitsIterated editTus)
        {

            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}/edit/iterator",
                 HttpMethod.Put, editTus).ConfigureAwait(false))
            {
                var definition = new
                {
                    TuCount = 0
                };
                var result = JsonConvert.DeserializeAnonymousType(await response.Content.ReadAsStringAsync(), definition);

                return result.TuCount;
            }
        }

        /// <summary>
        /// Edits a set of TranslationUnits based on the specified set of correction and replacement operations. All Translation Units matching the content filters will be impacted.
        ///  The result contains a TaskId that can be used by the client to subscribe to SignalR Notifications. The client will then be notified of the Translation Units being processed one by one and the final counts of the TUs
        /// </summary>
        /// <param name="tmId"> Id of the tm </param>
        /// <param name="sourceLanguage"> Source language </param>
        /// <param name="targetLanguage"> Target language </param>
        /// <param name="editTuRequest"> Set of filters defining the set of Translation Units to be impacted and set of operations to be performed. </param>
        /// <returns> Instance of the Request edit response. It contains a TaskId that can be used by the client to subscribe to SignalR Notifications, progress status and total number of Tus.</returns>
        public async Task<ResponseEditTranslationUnits> QueueEditTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestEditTranslationUnitsWithFilter editTuRequest)
        {

            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}/edit/filter",
                 HttpMethod.Put, editTuRequest).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<ResponseEditTranslationUnits>(await response.Content.ReadAsStringAsync());
            }
        }



        /// <summary>
        /// Performs a set of edit operations on the translations unit collection and returns a preview of the translation units before and after the edit
        /// </summary>
        /// <param name="tmId">The Id of the translation memory.</param>
        /// <param name="sourceLanguage">The language code corresponding to the translation memory source language.</param>
        /// <param name="targetLanguage">The language code corresponding to the translation memory target language.</param>
        /// <param name="editTus">List containing a list of the edit operations that should be done on the Translations Units </param>
        /// <returns>The count of the modified Translation Units and arrays of the Translation Units as in, before and after the modification.</returns>
        public async Task<ResponsePreviewEditTranslationUnits> EditTranslationUnitsWithPreviewAsync(Guid tmId,
            string sourceLanguage, string targetLanguage, RequestPreviewEditTranslationUnits editTus)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/{sourceLanguage}/{targetLanguage}/edit/preview",
                 HttpMethod.Put, editTus).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<ResponsePreviewEditTranslationUnits>(await response.Content.ReadAsStringAsync());
            }

        }

        #endregion

        #region Translation Unit Fields

        /// <summary>
        /// Applies the specified Translation Unit Fields to the set of filtered TUs
        /// </summary>
        /// <param name="tmId">The Id of the TM </param>
        /// <param name="sourceLanguage"> The language code corresponding to the translation memory source language.</param>
        /// <param name="targetLanguage"> The language code corresponding to the translation memory target language </param>
        /// <param name="tuApplyFields">The Translation Unit with Field Instances and file name</param>
        /// <returns> Returns the number of updated Translation Unit</returns>
        public async Task<int> ApplyFieldsToTranslationUnitsAsync(Guid tmId, string sourceLanguage, string targetLanguage, RestTuApplyFields tuApplyFields)
        {
            using (var response = await RestClient.SendRequestAsync($"{TmServiceBasePathV1}/tms/{tmId}/tus/fields/apply?source={sourceLanguage}&target={targetLanguage}",
                                 HttpMethod.Put, tuApplyFields).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<int>(await response.Content.ReadAsStringAsync());
            }
        }

        #endregion


        #region Reindex
        /// <summary>
        /// Reindexes the  given TM and return an operation id that can be used to check the status of the operation.
        /// </summary>
        /// <param name="tmId">Id of the tm</param>
        /// <returns>Returns back the TM work on the re indexing task</returns>
        public async Task<ResponseReIndexTask> ScheduleReindexTranslationMemoryAsync(Guid tmId)
        {
            using (var response = await RestClient.SendRequestAsync(TmServiceBasePathV1 + "/tms/" + tmId + "/fuzzyindex/reindex", HttpMethod.Post).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<ResponseReIndexTask>(await response.Content.ReadAsStringAsync());
            }
        }

        /// <summary>
        /// Recomputes the statistics of the given TM and returns an operation id that can be used to check the status of the operation.
        /// </summary>
        /// <param name="tmId"> TM Id of a translation memory</param>
        /// <returns>Returns back the translation memory work on the recompute Statistics of the specified TM</returns>
        public async Task<ResponseRecomputeStatisticsTask> ScheduleRecomputeStatisticsAsync(Guid tmId)
        {
            using (var response = await RestClient.SendRequestAsync(TmServiceBasePathV1 + "/tms/" + tmId + "/fuzzyindex/recomputestatistics", HttpMethod.Post).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<ResponseRecomputeStatisticsTask>(await response.Content.ReadAsStringAsync());
            }
        }
        #endregion

        #region Licensing
        /// <summary>
        /// Get the current licencing restrictions
        /// </summary>
        /// <returns>Licencing restrictions</returns>
        public async Task<ResponseLicensingRestrictions> GetLicensingRestrictionsAsync()
        {
            using (var response = await RestClient.SendRequestAsync(ManagementBasePath + "/license", HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<ResponseLicensingRestrictions>(await response.Content.ReadAsStringAsync());
            }
        }
        #endregion

        #region Permissions
        /// <summary>
        /// For a given resource GUID this methodwill return the permissions the user has for that resource
        /// </summary>
        /// <param name="resourceId">The resourceid(GUID) to retrieve potential permissions for</param>
        /// <param name="permissionsToQuery">The value to do in the USerPermission.Permissions.Value.Contains method i.e. Accss</param>
        /// <returns>List of strings of the permissions a user may have on a given resource</returns>
        public async Task<List<string>> GetResourcePermissionsAsync(string resourceId, string[] permissionsToQuery)
        {
            // Permission names are joined with commas, and both they and resourceId are put into
            // the query unescaped.
            string permissionParams = string.Join(",", permissionsToQuery);
            string query = ManagementBasePath + "/permissions/resource?resourceId=" + resourceId + "&permissions=" + permissionParams;

            using (var response = await RestClient.SendRequestAsync(query, HttpMethod.Get).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<List<string>>(await response.Content.ReadAsStringAsync());
            }
        }
        #endregion

        /// <summary>
        /// This simple call will cause the client to release it's tokens from the GroupShare server.
        /// It must be used when legacy GS (v9) is the backend that the ApiClientSDK is being used by multiple
        /// clients that need to use the same user.
        /// </summary>
        public async Task ReleaseCalAsync()
        {
            // This sign-out call is absolute and is not under any service base path. A failure
            // status throws here.
            using (var response = await RestClient.SendRequestAsync("/authentication/api/token/signout", HttpMethod.Post).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
            }
        }
    }
}
