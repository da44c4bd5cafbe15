using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    /// <summary>
    /// health endpoints
    /// </summary>
    public interface IHealthService
    {
        /// <summary>
        /// replies with a heartbeat for the service: typically used by
        /// load balancers
        /// </summary>
        /// <returns>
        /// gets a structure possibly with information indicating the
        /// service will be down (scheduled downtime etc).
        /// </returns>
        Task<string> PingServiceAsync();

        /// <summary>
        /// replies with a heartbeat for the service: typically used by
        /// load balancers
        /// </summary>
        /// <returns>
        /// gets a structure possibly with information indicating the
        /// service will be down (scheduled downtime etc).
        /// </returns>
        Task<string> PingServiceAsync(CancellationToken cancellationToken);

        /// <summary>
        /// replies with the service version information
        /// </summary>
        /// <returns>
        /// gets a datastructure detailing the version of the service.
        /// </returns>
        Task<string> GetVersionInfoAsync();

        /// <summary>
        /// replies with the service version information
        /// </summary>
        /// <returns>
        /// gets a datastructure detailing the version of the service.
        /// </returns>
        Task<string> GetVersionInfoAsync(CancellationToken cancellationToken);
    }
}
