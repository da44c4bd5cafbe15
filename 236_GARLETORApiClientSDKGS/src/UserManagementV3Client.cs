/*
 * Queries the v3 management endpoints for the organization hierarchy, a single organization, and
 * an organization id looked up by path. Each method builds a URL relative to the v3 prefix and
 * sends a GET through the inherited RestClient without cancellation. It then reads the body as a
 * string and deserializes it with JsonConvertHelper, so malformed JSON surfaces as
 * ModelDeserializationException. RestClient must already be set, as the client builder does.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Rest;

namespace GARLETOR.ApiClientSDK.GS
{
    public class UserManagementV3Client : GroupshareClientBase, IUserManagementV3Client
    {
        /// <summary>
        /// Relative prefix, to which SendRequestAsync prepends the rest client's BaseUrl.
        /// </summary>
        const string BaseUrl = "api/management/v3";

        public async Task<List<ResourceGroup>> GetResourceGroupHierarchyAsync()
        {
            var url = $"{BaseUrl}/organizations?flatten=false";
            // The response is disposed once its body has been read and deserialized.
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, CancellationToken.None).ConfigureAwait(false))
            {
                var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject <List<ResourceGroup>>(responseString);
            }
        }

        public async Task<ResourceGroup> GetOrganizationAsync(string id)
        {
            // Whitespace-only ids are also rejected before any request is made.
            if (string.IsNullOrWhiteSpace(id))
            {
                throw new ArgumentNullException(nameof(id), "Organization ID cannot be null or empty");
            }

            var url = $"{BaseUrl}/organizations/{id}?flatten=false";
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, CancellationToken.None).ConfigureAwait(false))
            {
                var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<ResourceGroup>(responseString);
            }
        }

        /// <summary>
        /// Forwards the Guid in its default hyphenated string form.
        /// </summary>
        public Task<ResourceGroup> GetOrganizationAsync(Guid id)
        {
            return GetOrganizationAsync(id.ToString());
        }
        
        public async Task<Guid> GetOrganizationIdAsync(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentNullException(nameof(path), "Organization path cannot be null or empty");
            }

            // The path is URL-encoded so that slashes and spaces reach the server as one query
            // value.
            var url = $"{BaseUrl}/organizations/path?resourceGroupPath={System.Web.HttpUtility.UrlEncode(path)}";
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, CancellationToken.None).ConfigureAwait(false))
            {
                // Reached only when SendRequestAsync returns rather than throws, meaning error
                // handling is off or no handler threw. A 400 then yields Guid.Empty.
                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    return Guid.Empty;
                }

                var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                // Expects the body to be a JSON string holding the id.
                return JsonConvertHelper.TryDeserializeObject<Guid>(responseString);
            }
        }
    }
}
