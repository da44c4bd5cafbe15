using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.CloudUiClient
{
    /// <restdoc>
    /// Represents the client related to Cloud UI API
    /// </restdoc>
    /// <inheritdoc cref="ClientBase" />
    /// <inheritdoc cref="ICloudUiClient" />
    internal class CloudUiClient : ClientBase, ICloudUiClient
    {
        /// <inheritdoc/>
        public async Task LogoutAsync()
        {
            // A GET on this path ends the web session; the response content is not read.
            using var response = await RestClient.SendRequestAsync("/lc/logout", HttpMethod.Get, null, CancellationToken.None).ConfigureAwait(false);
        }
    }
}
