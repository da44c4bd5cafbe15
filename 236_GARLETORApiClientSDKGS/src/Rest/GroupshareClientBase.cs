using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    /// <summary>
    /// Base for all built clients; both members are filled by GroupShareClientBuilder.Build, so
    /// instances made with new alone have neither.
    /// </summary>
    public class GroupshareClientBase
    {
        /// <summary>
        /// The rest client base used to issue requests against the api
        /// </summary>
        protected internal GroupshareRestClient RestClient { get; set; }

        /// <summary>
        /// Logger component used with request execution
        /// </summary>
        protected internal ILogger Logger { get; internal set; }
    }
}
