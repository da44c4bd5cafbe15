/*
 * Queries user groups from the gw-identity-web service. Both methods share one path: build the
 * groups URL, add a query value or path value, send a GET through the inherited SendRequest, and
 * route a failed status to HandleError. The body is then read synchronously and deserialized into
 * a ViewGroupResponse, skipping null and default JSON values.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Account.To;

namespace Garletor.LanguageCloud.Client.Identity
{
    public class RemoteGroupServiceClient: AbstractApiClient
    {
        public RemoteGroupServiceClient()
        {
        }

        /// <summary>
        /// Stores the given context in the inherited Context for use by the base request helpers.
        /// </summary>
        public RemoteGroupServiceClient(ApiContext context)
        {
            Context = context;
        }

        /// <summary>
        /// Filters groups by type; the type string is added as the "type" query parameter on the
        /// plain groups path.
        /// </summary>
        public virtual ViewGroupResponse QueryGroups(string type)
        {
            string url = "gw-identity-web/groups";
            url = AppendParamToUrl(url, "type", type);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewGroupResponse>(resultAsString, deserializeSettings);
        }

        /// <summary>
        /// Fetches specific groups by id, with the whole id list placed in the {groupIds} path
        /// segment.
        /// </summary>
        public virtual ViewGroupResponse GetGroups(IList groupIds)
        {
            string url = "gw-identity-web/groups/{groupIds}";
            Dictionary<string, object> urlParametersDictionary = new Dictionary<string, object>();
            // The list itself is stored as the value, so how its items are joined into one segment
            // is decided entirely by ReplaceUrlParameters.
            urlParametersDictionary.Add("groupIds", groupIds);
            url = ReplaceUrlParameters(url, urlParametersDictionary);
            HttpResponseMessage responseMessage = SendRequest(url, HttpMethod.Get, null, null);
            if (!responseMessage.IsSuccessStatusCode)
            {
                HandleError(responseMessage);
            }
            string resultAsString = responseMessage.Content.ReadAsStringAsync().Result;
            JsonSerializerSettings deserializeSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            return JsonConvert.DeserializeObject<ViewGroupResponse>(resultAsString, deserializeSettings);
        }
    }
}
