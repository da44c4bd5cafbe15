using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;

namespace Garletor.ApiClientSdk.GlobalRegions
{
    /// <summary>
    /// Calls the global regions endpoint through the shared RestClient, on the global API address
    /// the client was built for, and turns the JSON body into its model.
    /// </summary>
    public class GlobalRegionsService : ClientBase, IGlobalRegionsService
    {
        /// <inheritdoc />
        public Task<RegionsResponse> GetRegionsAsync()
            => GetRegionsAsync(CancellationToken.None);

        /// <inheritdoc />
        public async Task<RegionsResponse> GetRegionsAsync(CancellationToken cancellationToken)
        {
            string url = "/global/v1/regions";

            using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken)
                                                                  .ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<RegionsResponse>(await response.Content.ReadAsStringAsync()
                                                                                           .ConfigureAwait(false));
            }
        }
    }
}
