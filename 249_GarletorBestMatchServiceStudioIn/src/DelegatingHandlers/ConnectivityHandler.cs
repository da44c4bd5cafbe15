/*
 * SendAsync reads the shared connectivity status, blocks requests while offline, tags each sent
 * request with a trace id and forwards it. GetStatusAsync classes the answer, publishing cloud
 * errors through PublishError, and the result is written back to the shared INetworkConnectivity;
 * a failed send is classed by GetOfflineStatus and rethrown. A StudioConnectivityStatusChanged
 * event goes out once the call ends, only when the stored status changed.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core.Models;
using Garletor.BestMatchServiceStudioIntegration.Common.Events;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;

namespace Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers
{
    /// <summary>
    /// Keeps the program's connectivity status by the cloud service's answers: offline, requests other than the health
    /// check fail at once; an answer that tells of a refused, too long or too frequent request is published as a cloud
    /// error; a gateway error or a failed request sets the status offline (or network offline without a connection).
    /// </summary>
    public class ConnectivityHandler : DelegatingHandler
    {
        /// <summary>
        /// Compared to the path exactly, so only this request gets through while offline; its
        /// answer is what can set the status back to Online.
        /// </summary>
        private const string HealthCheckPath = "/studio-bff/v1/health-check";

        private readonly ILogger<ConnectivityHandler> _log;
        private readonly INetworkConnectivity _networkConnectivity;
        private readonly IEventAggregator _eventAggregator;
        private readonly INetworkConnectionChecker _networkConnectionChecker;
        private readonly IExceptionDecoder _exceptionDecoder;

        public ConnectivityHandler(ILogger<ConnectivityHandler> log, INetworkConnectivity networkConnectivity, IEventAggregator eventAggregator, INetworkConnectionChecker networkConnectionChecker, IExceptionDecoder exceptionDecoder)
        {
            _log = log;
            _networkConnectivity = networkConnectivity;
            _eventAggregator = eventAggregator;
            _networkConnectionChecker = networkConnectionChecker;
            _exceptionDecoder = exceptionDecoder;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // With no connectivity service the request counts as online and is never blocked; the
            // Update calls are then skipped, so no change event is published.
            var currentStatus = _networkConnectivity?.Status ?? ConnectivityStatus.Online;
            if ((currentStatus == ConnectivityStatus.Offline || currentStatus == ConnectivityStatus.NetworkOffline)
                && !request.RequestUri.AbsolutePath.Equals(HealthCheckPath))
            {
                // Thrown before sending or logging, so a blocked request leaves the status as it
                // is.
                throw new StudioOfflineException(currentStatus);
            }

            // A new id per request goes both into the log and into the TR_ID header, so a log line
            // can be matched to the request.
            var traceId = Guid.NewGuid().ToString();
            _log.LogInformation($"Request with trace id {traceId} for {request.RequestUri}");
            request.Headers.Add("TR_ID", traceId);

            var newStatus = currentStatus;
            var statusChanged = false;
            try
            {
                var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                _log.LogInformation("Request response: " + response.StatusCode);

                // Example: stored status Online, answer 503, internet reachable: the status
                // becomes Offline, Update reports a change and the event reads Online to Offline.
                // Error answers (403, 414, 429) leave the stored status unchanged.
                newStatus = await GetStatusAsync(response).ConfigureAwait(false);
                if (newStatus != ConnectivityStatus.Error)
                {
                    _networkConnectivity?.Update(newStatus, out statusChanged);
                }

                return response;
            }
            catch (HttpRequestException e)
            {
                // Only HttpRequestException counts as a lost connection; cancellation and other
                // exceptions pass through without touching the status.
                _log.LogError(e, e.Message);
                newStatus = GetOfflineStatus();
                _networkConnectivity?.Update(newStatus, out statusChanged);
                throw;
            }
            finally
            {
                // Runs after both the return and the rethrow, so a change is published either way,
                // with the status read before sending as the old one.
                if (statusChanged)
                {
                    _eventAggregator.Publish(new StudioConnectivityStatusChanged
                    {
                        OldConnectivityStatus = currentStatus,
                        NewConnectivityStatus = newStatus
                    });
                }
            }
        }

        private async Task<ConnectivityStatus> GetStatusAsync(HttpResponseMessage response)
        {
            // Any code not listed, such as 401, 404 or 500, counts as Online.
            switch ((int)response.StatusCode)
            {
                case 403:
                    if (response.Content != null)
                    {
                        var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        var errorDetails = JsonConvert.DeserializeObject<ApiErrorResponse>(content, new JsonSerializerSettings
                        {
                            Error = (sender, args) =>
                            {
                                // Malformed JSON is logged rather than thrown, so a 403 with an
                                // unexpected body yields null or partial details.
                                args.ErrorContext.Handled = true;
                                _log.LogError(args.ErrorContext.Error, "Error message:");
                            }
                        });
                        if (errorDetails != null)
                        {
                            PublishError(response, errorDetails);
                        }
                    }
                    return ConnectivityStatus.Error;
                case 414:
                case 429:
                    PublishError(response, new ApiErrorResponse());
                    return ConnectivityStatus.Error;
                case 502:
                case 503:
                case 504:
                    return GetOfflineStatus();
                default:
                    return ConnectivityStatus.Online;
            }
        }

        private void PublishError(HttpResponseMessage response, ApiErrorResponse errorDetails)
        {
            // Set here so the decoder sees the code; for 414 and 429 it is the only value filled
            // in.
            errorDetails.StatusCode = (int)response.StatusCode;
            var error = _exceptionDecoder.GetError(errorDetails);
            // The decoder may find no error for the details, and then nothing is published.
            if (error != null)
            {
                _eventAggregator.Publish(new CloudErrorEvent { TenantId = GetTenant(response), Error = error });
            }
        }

        private ConnectivityStatus GetOfflineStatus()
        {
            // If the machine itself has internet, the service is out of reach (Offline); otherwise
            // the network is (NetworkOffline).
            return _networkConnectionChecker.HasInternetConnection() ? ConnectivityStatus.Offline : ConnectivityStatus.NetworkOffline;
        }

        /// <summary>
        /// The tenant the request named, without its "LC-" prefix; empty when it named none.
        /// </summary>
        private static string GetTenant(HttpResponseMessage response)
        {
            // The query comes from the request attached to the response; for example tenant=LC-abc
            // yields abc.
            var tenant = HttpUtility.ParseQueryString(response.RequestMessage.RequestUri.Query)["tenant"];
            return tenant == null ? string.Empty : tenant.Substring(3);
        }
    }
}
