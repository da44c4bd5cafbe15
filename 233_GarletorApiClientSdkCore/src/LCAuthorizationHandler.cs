using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.Core
{
    /// <summary>
    /// Delegating handler that passes each request unchanged to the inner handler.
    /// The Authorization Header can be added to the request message directly.
    /// </summary>
    public class LCAuthorizationHandler : DelegatingHandler
    {
        /// <summary>
        /// Initializes a new LCAuthorizationHandler.
        /// </summary>
        public LCAuthorizationHandler()
        {
        }

        /// <summary>
        /// This method overrides the DelegatingHandler SendAsync method and forwards the request message.
        /// </summary>
        /// <param name="request">This is the original request message.</param>
        /// <param name="cancellationToken">This is the optional cancellation token.</param>
        /// <returns></returns>
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            /* Pass the request message to the inner handler. */
            return await base.SendAsync(request, cancellationToken);
        }
    }
}
