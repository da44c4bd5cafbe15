/*
 * Guards and observes each outgoing HTTP call for the studio's connectivity state. SendAsync
 * refuses requests while the studio is offline, with the health-check path as the only exception.
 * It tags each request it sends with a fresh trace id header and then passes it down the handler
 * chain. It maps the response code, or a transport failure, to a connectivity status and writes
 * that status back to the studio. When the stored status changes, it publishes a
 * StudioConnectivityStatusChanged event. Forbidden, too-long-URI and 429 responses are also turned
 * into CloudErrorEvent notifications, tagged with the tenant read from the request's query string.
 */
using Garletor.ApiClientSdk.Core.Models;
using Garletor.BestMatchService.Common.Events;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Services;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Garletor.BestMatchService.Common
{
    public class ConnectivityHandler : DelegatingHandler
    {
        private readonly ILog _log;
        private readonly IStudio _studio;
        private readonly IEventAggregator _eventAggregator;
        private readonly INetworkConnectionChecker _networkConnectionChecker;
        private readonly IExceptionDecoder _exceptionDecoder;

        public ConnectivityHandler(ILog log,
            IStudio studio,
            IEventAggregator eventAggregator,
            INetworkConnectionChecker networkConnectionChecker,
            IExceptionDecoder exceptionDecoder)
        {
            _log = log;
            _studio = studio;
            _eventAggregator = eventAggregator;
            _networkConnectionChecker = networkConnectionChecker;
            _exceptionDecoder = exceptionDecoder;
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            // Start with the best case that we don't need to update studio's status
            bool networkStatusChanged = false;

            // With no studio the status counts as Ok, so requests go through, and the later
            // null-conditional calls skip every status update.
            var currentStatus = _studio == null ? ConnectivityStatus.Ok : _studio.NetworkConnectivity.Status;

            var isOffline = currentStatus == ConnectivityStatus.NoConnectivity
                                        || currentStatus == ConnectivityStatus.StudioOffline;

            // The health-check request is let through even when offline, so a successful check can
            // set the status back to Ok through Update.
            if (isOffline && !request.RequestUri.AbsolutePath.Equals(@"/studio-bff/v1/health-check"))
            {
                throw new StudioOfflineException(currentStatus);
            }

            // The trace id is added only after the offline check, so a rejected request gets no
            // trace header or log entry.
            AddTraceToRequest(request);

            // ReSharper disable once SuggestVarOrType_BuiltInTypes
            ConnectivityStatus newStatus = currentStatus;

            try
            {
                // Pass on the request and await a response
                var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

                _log.Info($"Request response: {response.StatusCode}");

                // Check the status code for issues
                newStatus = HandleResponseCode(response);

                // We can't know if contactability has been restored until we get a new healthcheck
                if (newStatus != ConnectivityStatus.StudioHasIssues)
                {
                    _studio?.NetworkConnectivity.Update(newStatus, out networkStatusChanged);
                }

                return response;
            }
            catch (HttpRequestException ex)
            {
                _log.Error(ex.Message);
                // A transport failure is sorted by whether the machine itself has internet, the
                // same rule used for 502, 503 and 504 responses.
                newStatus = HandleRequestError();
                _studio?.NetworkConnectivity.Update(newStatus, out networkStatusChanged);
                // The status is updated before rethrowing, so the caller still sees the failure
                // and the finally block can still publish the change.
                throw;
            }
            finally
            {
                // If we have updated the connectivity status then publish the event
                if (networkStatusChanged)
                {
                    // This runs on both the success and the failure path; the event pairs the
                    // status read before sending with the status just derived.
                    var statusChangedEvent = new StudioConnectivityStatusChanged
                    {
                        OldConnectivityStatus = currentStatus,
                        NewConnectivityStatus = newStatus
                    };
                    _eventAggregator.Publish(statusChangedEvent);
                }
            }
        }

        private void AddTraceToRequest(HttpRequestMessage request)
        {
            var trackingId = Guid.NewGuid().ToString();
            _log.Info($"Request with trace id {trackingId} for {request.RequestUri}: ");
            request.Headers.Add("TR_ID", trackingId);
        }

        /// <summary>
        /// Analyzes the response code of the request and publishes any errors
        /// </summary>
        /// <param name="response"></param>
        private ConnectivityStatus HandleResponseCode(HttpResponseMessage response)
        {
            // Only these codes change the status: 403, 414 and 429 give StudioHasIssues, and 502,
            // 503 and 504 go through the internet check. Every other code, including 500, yields
            // Ok.
            switch ((int)response.StatusCode)
            {
                case (int)HttpStatusCode.Forbidden:
                    HandleResponse(response);
                    return ConnectivityStatus.StudioHasIssues;

                case (int)HttpStatusCode.RequestUriTooLong:
                case 429:
                    // These codes publish an error built from the status code alone, without
                    // reading the response body.
                    var errorDetails = new ApiErrorResponse { StatusCode = (int)response.StatusCode };
                    PublishError(response, errorDetails);
                    return ConnectivityStatus.StudioHasIssues;

                case (int)HttpStatusCode.BadGateway:
                case (int)HttpStatusCode.ServiceUnavailable:
                case (int)HttpStatusCode.GatewayTimeout:
                    return HandleRequestError();
            }

            return ConnectivityStatus.Ok;
        }

        private void PublishError(HttpResponseMessage response, ApiErrorResponse errorDetails)
        {

            var tenant = GetTenant(response);

            // The response's own code overwrites any code that was deserialized from the body.
            errorDetails.StatusCode = (int)response.StatusCode;

            // The decoder may return null, and in that case no event is published.
            var error = _exceptionDecoder.GetError(errorDetails);
            if (error != null)
            {
                var errorEvent = new CloudErrorEvent
                {
                    TenantId = tenant,
                    Error = error
                };
                _eventAggregator.Publish(errorEvent);
            }
        }

        private void HandleResponse(HttpResponseMessage response)
        {
            if (response.Content != null)
            {
                var content = response.Content.ReadAsStringAsync().Result;

                // The error callback marks each JSON error as handled and logs it, so a malformed
                // body gives null or a partial object instead of throwing.
                var errorDetails = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiErrorResponse>(content,
                    new Newtonsoft.Json.JsonSerializerSettings
                    {
                        Error = delegate(object o, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                        {
                            args.ErrorContext.Handled = true;
                            _log.Error(args.ErrorContext.Error);
                        }
                    });
                if (errorDetails != null)
                {
                    PublishError(response, errorDetails);
                }
            }
        }

        /// <summary>
        /// Handles request errors, something has gone wrong so we determine if we are either offline, or still
        /// have an internet connection. Returns the status of studio's connectivity based on this
        /// </summary>
        private ConnectivityStatus HandleRequestError()
        {
            // If the internet is reachable but the call still failed, the service is treated as
            // offline; otherwise the whole connection is down.
            return _networkConnectionChecker.HasInternetConnection()
                ? ConnectivityStatus.StudioOffline
                : ConnectivityStatus.NoConnectivity;
        }

        /// <summary>
        /// Parses the url, looking for a tenant
        /// </summary>
        private string GetTenant(HttpResponseMessage responseMessage)
        {
            // The tenant comes from the request URI, where the Language Cloud handlers write it as
            // "LC-" followed by the id.
            var uri = responseMessage.RequestMessage.RequestUri;

            var values = HttpUtility.ParseQueryString(uri.Query);
            // With no tenant parameter the event's TenantId is empty; for example,
            // tenant=LC-abc123 yields abc123.
            if (values["tenant"] == null)
            {
                return string.Empty;
            }

            //Trim off the LC-, the cloud needs to receive this as a tenantId in events
            return values["tenant"].Substring(3);
        }
    }
}
