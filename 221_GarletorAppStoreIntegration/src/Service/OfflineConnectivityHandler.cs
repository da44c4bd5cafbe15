/*
 * HTTP message handler for the app store client pipeline. While network connectivity reports
 * Offline, it refuses every request except the health-check path by throwing
 * StudioOfflineException. Otherwise it tags the request with a fresh trace id header and passes it
 * on. Transport failures raised as HttpRequestException are logged and turned into a 503 response
 * rather than thrown.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;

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

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var status = _networkConnectivity.Status;
            var isOffline = status == ConnectivityStatus.Offline;
            // The health-check path is exempt so it can still be reached while offline; any other
            // path fails here before anything is sent.
            if (isOffline && !request.RequestUri.AbsolutePath.Equals("/studio-bff/v1/health-check"))
            {
                throw new StudioOfflineException(status);
            }

            // The trace header is added only after the offline check, so blocked requests never
            // get one.
            AddTraceToRequest(request);
            
            try
            {
                var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                _log.LogInformation($"Request response: {response.StatusCode}");

                return response;
            }
            catch (HttpRequestException exception)
            {
                // Only HttpRequestException is converted into a response; cancellation and any
                // other exception still propagate to the caller.
                _log.LogError(exception, nameof(SendAsync));

                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }
        }
        
        private void AddTraceToRequest(HttpRequestMessage request)
        {
            var traceId = Guid.NewGuid().ToString();
            _log.LogInformation($"Request with trace id {traceId} for {request.RequestUri}: ");
            request.Headers.Add("TR_ID", traceId);
        }
    }
}
