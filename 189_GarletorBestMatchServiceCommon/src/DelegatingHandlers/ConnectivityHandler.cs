/*
 * Wraps every outgoing request with connectivity tracking. It refuses requests while the shared
 * status is Offline or NetworkOffline, tags each request with a fresh trace id, and maps the
 * response code or a transport failure to a new status. Statuses other than Error are written back
 * to INetworkConnectivity. When that write reports a change, a StudioConnectivityStatusChanged
 * event is published with the old and new status. Responses with 403, 414 or 429 leave the status
 * alone and instead publish a CloudErrorEvent built through the exception decoder, tagged with the
 * tenant from the request's query string.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core.Models;
using Garletor.BestMatchService.Common.Events;
using Garletor.BestMatchService.Common.Exceptions;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using NameValueCollection = System.Collections.Specialized.NameValueCollection;
using Garletor.BestMatchService.Common;
using Newtonsoft.Json.Serialization;
using HttpUtility = System.Web.HttpUtility;

namespace Garletor.BestMatchService.Common.DelegatingHandlers
{
    public class ConnectivityHandler : DelegatingHandler
    {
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

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            // A missing connectivity service counts as Online here, so the offline guard lets the
            // request through.
            var currentStatus = _networkConnectivity?.Status ?? ConnectivityStatus.Online;
            bool isOfflineModeActivated = currentStatus == ConnectivityStatus.Offline ||
                                          currentStatus == ConnectivityStatus.NetworkOffline;

            // While offline only the health-check path gets through, and a successful answer to it
            // maps to Online below, which is what can bring the stored status back.
            if (isOfflineModeActivated && !request.RequestUri.AbsolutePath.Equals("/studio-bff/v1/health-check"))
            {
                throw new StudioOfflineException(currentStatus);
            }

            AddTraceToRequest(request);

            // Set by Update in either the try or the catch block and read in finally, so the
            // change event goes out on success and also on a failed send that is rethrown.
            var networkStatusChanged = false;

            var newStatus = currentStatus;

            try
            {
                var responseMessage = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

                _log.LogInformation("Request response: " + responseMessage.StatusCode);

                newStatus = HandleResponseCode(responseMessage);
                // Error stands for an API error that was already published, not a connectivity
                // change, so the stored status is left as it was.
                if (newStatus != ConnectivityStatus.Error)
                {
                    _networkConnectivity.Update(newStatus, out networkStatusChanged);
                }

                return responseMessage;
            }
            catch (HttpRequestException requestException)
            {
                _log.LogError(requestException, requestException.Message);

                newStatus = HandleRequestError();
                _networkConnectivity.Update(newStatus, out networkStatusChanged);

                // Rethrown after the status update so callers still see the failure; the finally
                // block then publishes any change.
                throw;
            }
            finally
            {
                if (networkStatusChanged)
                {
                    var evt = new StudioConnectivityStatusChanged
                    {
                        OldConnectivityStatus = currentStatus,
                        NewConnectivityStatus = newStatus
                    };

                    _eventAggregator.Publish(evt);
                }
            }
        }

        /// <summary>
        /// Adds a new GUID as the TR_ID header and logs the same id with the URI, so the request
        /// and its log line carry one id.
        /// </summary>
        private void AddTraceToRequest(HttpRequestMessage request)
        {
            var value = Guid.NewGuid().ToString();
            _log.LogInformation($"Request with trace id {value} for {request.RequestUri}: ");
            request.Headers.Add("TR_ID", value);
        }

        /// <summary>
        /// Maps the status code to a connectivity state. 403 reads the error body, and 414 and 429
        /// publish an error carrying only the code. 502 to 504 are treated like a failed request.
        /// Every other code means Online, so a 500 or a 404 still reports the service as reachable.
        /// </summary>
        private ConnectivityStatus HandleResponseCode(HttpResponseMessage response)
        {
            var statusCode = (int)response.StatusCode;

            switch (statusCode)
            {
                case 403:
                {
                    HandleResponse(response);
                    return ConnectivityStatus.Error;
                }
                case 414: // Request-URI Too Long
                case 429:
                {
                    var errorDetails = new ApiErrorResponse() { StatusCode = (int?)response.StatusCode };
                    PublishError(response, errorDetails);
                    return ConnectivityStatus.Error;
                }
                case 502: // Bad Gateway
                case 503: // Service Unavailable
                case 504: // Gateway Timeout
                    // Gateway codes go through the same internet check as a thrown
                    // HttpRequestException.
                    return HandleRequestError();
                default:
                    return ConnectivityStatus.Online;
            }
        }

        /// <summary>
        /// Sets the status code on the details and lets the decoder turn them into a CloudError,
        /// which is published with the tenant; if the decoder returns null, nothing is published.
        /// </summary>
        private void PublishError(HttpResponseMessage response,
            ApiErrorResponse errorDetails)
        {
            var tenant = GetTenant(response);
            errorDetails.StatusCode = (int) response.StatusCode;

            var error = _exceptionDecoder.GetError(errorDetails);
            if (error != null)
            {
                var cloudErrorEvent = new CloudErrorEvent
                {
                    TenantId = tenant,
                    Error = error
                };

                _eventAggregator.Publish(cloudErrorEvent);
            }
        }

        /// <summary>
        /// Parses the 403 body as ApiErrorResponse; JSON errors are logged and marked handled, so a
        /// malformed body yields a partial or null object rather than an exception, and only a
        /// non-null result is published.
        /// </summary>
        private void HandleResponse(HttpResponseMessage response)
        {
            if (response.Content != null)
            {
                var strcontent = response.Content.ReadAsStringAsync().Result;
                var errorDetails = JsonConvert.DeserializeObject<ApiErrorResponse>(strcontent,
                    new JsonSerializerSettings
                    {
                        Error = (sender, args) =>
                        {
                            args.ErrorContext.Handled = true;
                            _log.LogError(args.ErrorContext.Error, "Error message :");
                        }
                    });
                if (errorDetails != null)
                {
                    PublishError(response, errorDetails);
                }
            }
        }

        /// <summary>
        /// No internet connection at all gives NetworkOffline; otherwise the service itself is
        /// taken to be unreachable and Offline is returned.
        /// </summary>
        private ConnectivityStatus HandleRequestError()
        {
            if (!_networkConnectionChecker.HasInternetConnection())
            {
                return ConnectivityStatus.NetworkOffline;
            }

            return ConnectivityStatus.Offline;
        }

        /// <summary>
        /// Reads the tenant query parameter of the original request and drops its first three
        /// characters, the LC- prefix ConcurrentAccessHandler adds: ?tenant=LC-abc gives abc, and
        /// no tenant parameter gives an empty string.
        /// </summary>
        private string GetTenant(HttpResponseMessage responseMessage)
        {
            var uri = responseMessage.RequestMessage.RequestUri;

            NameValueCollection query = HttpUtility.ParseQueryString(uri.Query);
            if (query["tenant"] == null)
            {
                return string.Empty;
            }
            
            return query["tenant"].Substring(3);

        }
    }
}
