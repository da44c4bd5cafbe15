/*
 * Reads and creates resource folders through the resource gateway. Lookups come in three shapes:
 * one folder by id, the subtrees under a list of ancestor folder ids placed in the path, and a
 * folder query sent as a POST body to a query endpoint. Creation posts a folder request and
 * returns a single folder response. Every method ends the same way: non-success statuses go to
 * HandleError, then the body is read synchronously and deserialized with nulls and default values
 * skipped.
 */
using System.Collections;
using System.Collections.Generic;

using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Resource.To;
using Garletor.LanguageCloud.Contracts.Web.To;

using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Client.Resource
{
    public class RemoteResourceServiceClient : AbstractApiClient
    {
        public RemoteResourceServiceClient()
            : base()
        {}

        public RemoteResourceServiceClient(ApiContext context)
        {
            Context = context;
        }

        public virtual Contracts.Resource.To.ResourceFolderMongoResponse GetFolder(string folderId)
        {
            var url = "gw-resource-web/folders/{folderId}";
            var urlParams = new Dictionary<string, object>();

            // Matches the {folderId} placeholder in the path above.
            urlParams.Add("folderId", folderId);

            url = ReplaceUrlParameters(url, urlParams);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Resource.To.ResourceFolderMongoResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Returns the same single-folder response type as GetFolder, built from the reply to the
        /// POST.
        /// </summary>
        public virtual Contracts.Resource.To.ResourceFolderMongoResponse CreateFolder(Contracts.Resource.To.ResourceFolderMongoRequest resourceFolderRequest)
        {
            var url = "gw-resource-web/folders";

            var response = SendRequest(url, System.Net.Http.HttpMethod.Post, resourceFolderRequest, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Resource.To.ResourceFolderMongoResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Takes a non-generic IList, so the element type is not checked at compile time.
        /// </summary>
        public virtual Contracts.Resource.To.ResourceFoldersMongoResponse GetFolderSubtrees(IList ancestorFolderIds)
        {
            var url = "gw-resource-web/folders/subtrees/{ancestorFolderIds}";
            var urlParams = new Dictionary<string, object>();

            // The whole list object, not its individual elements, is stored as the value for the
            // single path placeholder; how it is rendered into the path is left to
            // ReplaceUrlParameters.
            urlParams.Add("ancestorFolderIds", ancestorFolderIds);

            url = ReplaceUrlParameters(url, urlParams);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Resource.To.ResourceFoldersMongoResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// Sends the query as a POST body rather than as URL parameters, and reads back the same
        /// multi-folder response type as GetFolderSubtrees.
        /// </summary>
        public virtual Contracts.Resource.To.ResourceFoldersMongoResponse GetFoldersUnsingQuery(Contracts.Resource.To.ResourceFolderQuery folderQuery)
        {
            var url = "gw-resource-web/query/folders";

            var response = SendRequest(url, System.Net.Http.HttpMethod.Post, folderQuery, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            // Result blocks the calling thread until the body has been read.
            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Resource.To.ResourceFoldersMongoResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }
    }
}
