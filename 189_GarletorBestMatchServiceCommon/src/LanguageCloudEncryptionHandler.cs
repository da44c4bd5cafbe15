using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.BestMatchService.Common
{
    /// <summary>
    /// All calls to Language Cloud should occur via this handler to ensure that the correct authentication objects
    /// are in place.
    /// </summary>
    internal class LanguageCloudEncryptionHandler : LanguageCloudAuthorizationHandler
    {
        /// <summary>
        /// Sent as this exact header name; renaming the constant changes what goes out on the wire.
        /// </summary>
        private const string LanguageCloudEncryptiongHeader = "encrypted-session-id";

        internal LanguageCloudEncryptionHandler(IApiContext apiContext) : base(apiContext) { }

        /// <summary>
        /// The session header is added first, then the base class adds the tenant and credentials
        /// before sending.
        /// </summary>
        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            AddSessionIdToRequest(request);
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Adds the encryption session id to the request
        /// </summary>
        private void AddSessionIdToRequest(HttpRequestMessage request)
        {
            string sessionId = _apiContext.EncryptionSessionId;

            // Requests without an encryption session go out without this header, not with an empty
            // value.
            if (!string.IsNullOrEmpty(sessionId))
            {
                request.Headers.Add(LanguageCloudEncryptiongHeader, sessionId);
            }
        }
    }
}
