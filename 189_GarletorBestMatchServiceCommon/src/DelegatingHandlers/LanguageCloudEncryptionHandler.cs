/*
 * Adds an encryption session id header, then defers to the authorization handler. As a result,
 * each request also gets tenant, credential and caller headers.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.BestMatchService.Common.DelegatingHandlers
{
    class LanguageCloudEncryptionHandler : LanguageCloudAuthorizationHandler
    {
        private const string LanguageCloudEncryptiongHeader = "encrypted-session-id";

        internal LanguageCloudEncryptionHandler(IApiContext apiContext) : base(apiContext) { }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            AddSessionIdToRequest(request);
            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }

        private void AddSessionIdToRequest(HttpRequestMessage request)
        {
            var sessionId = _apiContext.EncryptionSessionId;
            // When no session id is set, the request goes on with only the base handler's changes.
            if (!String.IsNullOrEmpty(sessionId))
            {
                request.Headers.Add(LanguageCloudEncryptiongHeader, sessionId);
            }
        }
    }
}
