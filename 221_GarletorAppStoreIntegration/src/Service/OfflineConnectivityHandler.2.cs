/*
 * Gates outgoing HTTP requests on the platform's network status and tags each request that goes
 * out with a fresh trace id. It runs as a delegating handler, so every request through its
 * pipeline passes SendAsync before reaching the inner handler.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.Service
{
    public class OfflineConnectivityHandler : DelegatingHandler
    {
        private readonly ILogger<OfflineConnectivityHandler> _log;
        private readonly INetworkConnectivity _networkConnectivity;

        public OfflineConnectivityHandler(ILogger<OfflineConnectivityHandler> log, INetworkConnectivity networkConnectivity)
        {
            _log = log;
            _networkConnectivity = networkConnectivity;
        }

        /// <summary>
        /// When offline, only the health-check path goes through, and the offline exception is
        /// thrown before any header or log entry. Other requests get a new trace header, and
        /// transport failures come back as a 503 response instead of an exception.
        /// </summary>
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var currentConnectivity = _networkConnectivity.Status;
            var userOffline = currentConnectivity == ConnectivityStatus.Offline;
            var healthCheckRequest = request.RequestUri.AbsolutePath.Equals("/studio-bff/v1/health-check");

            if (userOffline && !healthCheckRequest)
            {
                throw new StudioOfflineException(currentConnectivity);
            }

            AddTraceToRequest(request);

            try
            {
                var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                _log.LogInformation($"Request response: {response.StatusCode}");
                return response;
            }
            catch (HttpRequestException e)
            {
                _log.LogError(e, nameof(SendAsync));
            }

            return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
        }

        /// <summary>
        /// Each call makes a new GUID, so a retried request object would get a second TR_ID value
        /// added rather than a replacement.
        /// </summary>
        private void AddTraceToRequest(HttpRequestMessage request)
        {
            var uuid = Guid.NewGuid().ToString();
            _log.LogInformation($"Request with trace id {uuid} for {request.RequestUri}: ");
            request.Headers.Add("TR_ID", uuid);
        }
    }
}
