/*
 * Reads task types from /projects/v3/task-types. The caller's TaskTypeQueryParameters object is
 * copied into a query dictionary, and the request is then sent as a GET through RestClient. The
 * body text is deserialized into TaskTypeResponseList. The overload without a token forwards with
 * CancellationToken.None.
 */
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Projects.Models.TaskTypes;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Garletor.ApiClientSdk.Projects
{
    public class TaskTypeService : ClientBase, ITaskTypeService
    {
        /// <summary>
        /// Get Task types
        /// </summary>
        /// <remarks>
        /// Returns a list of all task types.
        /// </remarks>
        public Task<TaskTypeResponseList> GetTaskTypesAsync(TaskTypeQueryParameters parameters)
        {
            return GetTaskTypesAsync(parameters, CancellationToken.None);
        }

        /// <summary>
        /// parameters must not be null, because each of its properties is read directly when the
        /// query is built.
        /// </summary>
        public async Task<TaskTypeResponseList> GetTaskTypesAsync(TaskTypeQueryParameters parameters, 
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var organizationEndpointMock = $"/projects/v3/task-types";
            // Key is comma-joined, so {"k1","k2"} is sent as "k1,k2", and a null Key becomes an
            // empty string. All other properties are passed through as they are.
            var queryParameters = new Dictionary<string, object>()
                {
                    { "top", parameters.Top},
                    { "skip", parameters.Skip },
                    { "location", parameters.Location },
                    { "sortField", parameters.SortField },
                    { "sortOrder", parameters.SortOrder },
                    { "showPath", parameters.ShowPath },
                    { "showAccessGrants", parameters.ShowAccessGrants },
                    { "showPermissions", parameters.ShowPermissions },
                    { "showResourceProperties", parameters.ShowResourceProperties },
                    { "key", parameters.Key == null ? string.Empty : string.Join(",", parameters.Key) },
                    { "custom", parameters.Custom },
            };
            var uri = UrlBuilder.BuildWithParameters(organizationEndpointMock, queryParameters);
            // Sends a GET with no body. The response is disposed after its text has been read and
            // parsed.
            using (var response = await RestClient.SendRequestAsync(uri, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<TaskTypeResponseList>(content);
            }
        }
    }
}
