/*
 * Event that ConnectivityHandler publishes with a decoded cloud error and the failed request's
 * tenant.
 */
using Garletor.BestMatchService.Common.Exceptions;

namespace Garletor.BestMatchService.Common.Events
{
    public class CloudErrorEvent
    {
        public string TenantId { get; set; }

        public CloudError Error { get; set; }
    }
}
