/*
 * Passes each request to the inner handler and, once the response is in, asks the release manager
 * which cal entries have expired. It then sends a DELETE to the sessions release endpoint for each
 * one. The request's URI and method are registered with the manager before the inner send. That
 * registration and the API context's selected tenant drive the lookup for expired entries
 * afterwards.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.BestMatchService.Common.DelegatingHandlers
{
    public struct LanguageCloudCal
    {
        public string TenantId { get; set; }

        public long FenceValue { get; set; }

        public bool ReleaseExpiredCals { get; set; }
    }

    public class ConcurrentAccessHandler : DelegatingHandler
    {
        private readonly IApiContext _apiContext;
        private readonly ILanguageCloudCalReleaseManager _calReleaseManager;

        public ConcurrentAccessHandler(IApiContext apiContext, ILanguageCloudCalReleaseManager calReleaseManager)
        {
            _apiContext = apiContext;
            _calReleaseManager = calReleaseManager;
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The registration is made before the inner send, and its result is handed back to
            // GetExpiredCals once the response has arrived.
            var languageCloudCalRequest = _calReleaseManager.RegisterCal(request.RequestUri, request.Method);

            var responseMessage = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            var expiredCals = _calReleaseManager.GetExpiredCals(languageCloudCalRequest, _apiContext.SelectedTenantId);
            
            foreach (var expiredCal in expiredCals)
            {
                // The tenant query value gets an LC- prefix, so tenant abc becomes
                // ...?tenant=LC-abc; ConnectivityHandler.GetTenant strips those three characters
                // again.
                var releaseUri = new Uri($"{_apiContext.ApiUrl}/sessions/release?tenant=LC-{expiredCal.TenantId}");
                var expiredRequestMessage = new HttpRequestMessage(HttpMethod.Delete, releaseUri);

                // Every header of the caller's request is copied onto the release request, so the
                // DELETE goes out with the same headers.
                foreach (var header in request.Headers)
                {
                    expiredRequestMessage.Headers.Add(header.Key, header.Value);
                }

                base.SendAsync(expiredRequestMessage, cancellationToken).ConfigureAwait(false);
            }

            // The caller always gets the original request's response; the release sends do not
            // change it.
            return responseMessage;
        }
    }
}
