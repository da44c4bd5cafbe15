using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.GlobalRegions
{
    /// <summary>
    /// Contract for the global service that lists the regions accounts live in, with the endpoints
    /// of each region; the overload without a token runs with no cancellation.
    /// </summary>
    public interface IGlobalRegionsService
    {
        /// <summary>
        ///     Lists the regions and their endpoints.
        /// </summary>
        Task<RegionsResponse> GetRegionsAsync();

        /// <summary>
        ///     Lists the regions and their endpoints.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token.</param>
        Task<RegionsResponse> GetRegionsAsync(CancellationToken cancellationToken);
    }
}
