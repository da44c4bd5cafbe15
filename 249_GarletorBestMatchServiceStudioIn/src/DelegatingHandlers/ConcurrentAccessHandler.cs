using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers
{
    /// <summary>
    /// Takes a concurrent access licence for each request's tenant and, once the request is answered, releases the
    /// licences of the tenants the session no longer works in.
    /// </summary>
    public class ConcurrentAccessHandler : DelegatingHandler
    {
        private readonly IApiContext _apiContext;
        private readonly ILanguageCloudCalReleaseManager _calReleaseManager;
        private readonly ILogger<ConcurrentAccessHandler> _logger;

        public ConcurrentAccessHandler(IApiContext apiContext, ILanguageCloudCalReleaseManager calReleaseManager, ILogger<ConcurrentAccessHandler> logger)
        {
            _apiContext = apiContext;
            _calReleaseManager = calReleaseManager;
            _logger = logger;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var cal = _calReleaseManager.RegisterCal(request.RequestUri, request.Method);

            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            foreach (var expiredCal in _calReleaseManager.GetExpiredCals(cal, _apiContext.SelectedTenantId))
            {
                var release = new HttpRequestMessage(HttpMethod.Delete, new Uri($"{_apiContext.UrlRegionalApi}/sessions/release?tenant=LC-{expiredCal.TenantId}"));
                foreach (var header in request.Headers)
                {
                    release.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }

                try
                {
                    (await base.SendAsync(release, cancellationToken).ConfigureAwait(false)).Dispose();
                }
                catch (HttpRequestException e)
                {
                    // The licence expires on the service's side anyway; the request that was made is answered.
                    _logger.LogWarning(e, $"Releasing the session of tenant {expiredCal.TenantId} failed");
                }
            }

            return response;
        }
    }
}
