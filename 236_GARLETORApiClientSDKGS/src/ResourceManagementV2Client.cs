/*
 * Calls the resource management v2 health endpoint through the inherited RestClient and turns the
 * JSON reply into a ServiceHealth object.
 */
using System.Net.Http;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Rest;

namespace GARLETOR.ApiClientSDK.GS
{
    public class ResourceManagementV2Client : GroupshareClientBase, IResourceManagementV2Client
    {
        #region Constants

        const string BaseUrl = "/api/resource-management/v2";

        #endregion Constants

        #region Public methods

        /// <summary>
        /// Gets current service health.
        /// </summary>
        public async Task<ServiceHealth> GetServiceHealthAsync()
        {
            // BaseUrl has no trailing slash, so this path must start with one, giving
            // /api/resource-management/v2/health.
            var url = BaseUrl + "/health";

            // The using block disposes the response once its body has been read and deserialized.
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Get).ConfigureAwait(false))
            {
                var responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<ServiceHealth>(responseContent);
            }
        }

        #endregion Public methods
    }
}
