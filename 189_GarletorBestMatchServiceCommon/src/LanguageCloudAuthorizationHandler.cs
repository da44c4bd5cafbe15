/*
 * Prepares each Language Cloud request from one IApiContext before passing it down the handler
 * chain. It writes the selected tenant into the query string, then adds the bearer authorization,
 * tracking and caller-app headers.
 */
using Garletor.Versioning;
using System;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Garletor.BestMatchService.Common
{
    /// <summary>
    /// All calls to Language Cloud should occur via this handler to ensure that the correct authentication objects
    /// are in place.
    /// </summary>
    internal class LanguageCloudAuthorizationHandler : DelegatingHandler
    {
        private const string LanguageCloudTrackingHeader = "Tracking";
        private const string CallerAppHeader = "X-LC-Caller-App";

        protected readonly IApiContext _apiContext;

        /// <summary>
        ///  Contains current studio version supported by language cloud.
        /// </summary>
        internal static string StudioVersion { get; set; }

        internal LanguageCloudAuthorizationHandler(IApiContext apiContext)
        {
            _apiContext = apiContext;
            // Every construction reassigns this shared static value, in the form "2021-" followed
            // by the build version.
            StudioVersion = $"2021-{Versions.GetBuildVersion()}";
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            AddTenant(request);

            AddAuthenticationToRequest(request);

            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
         
            return response;
        }
        private void AddTenant(HttpRequestMessage request)
        {
            // With no selected tenant, the URI is left as it is.
            if (!string.IsNullOrEmpty(_apiContext.SelectedTenantId))
            {
                UriBuilder uriBuilder = new UriBuilder(request.RequestUri);
                var values = HttpUtility.ParseQueryString(uriBuilder.Query);
                // This replaces any existing tenant value and keeps the other parameters; for
                // example, ?a=1 with tenant 42 becomes ?a=1&tenant=LC-42.
                values["tenant"] = "LC-" + _apiContext.SelectedTenantId;
                uriBuilder.Query = values.ToString();
                request.RequestUri = uriBuilder.Uri;
            }
        }

        /// <summary>
        /// Adds the authentication information to the request
        /// </summary>
        private void AddAuthenticationToRequest(HttpRequestMessage request)
        {
            // If both credentials are set, the API key wins and is sent as the bearer value
            // "apiKey=<key>". If neither is set, no Authorization header is added.
            string token = null;

            if (!string.IsNullOrEmpty(_apiContext.AccessToken))
            {
                token = _apiContext.AccessToken;
            }

            if (!string.IsNullOrEmpty(_apiContext.ApiKey))
            {
                token = $"apiKey={_apiContext.ApiKey}";
            }

            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
            }

            // The Tracking header is added only when both parts exist; its value looks like
            // "applicationKey=K applicationInstance=I".
            if (!string.IsNullOrEmpty(_apiContext.ApplicationKey) &&
                !string.IsNullOrEmpty(_apiContext.ApplicationInstanceId))
            {
                string trackingHeaderValue = "applicationKey=" + _apiContext.ApplicationKey +
                                             " applicationInstance=" + _apiContext.ApplicationInstanceId;

                request.Headers.Add(LanguageCloudTrackingHeader, trackingHeaderValue);
            }

            // This header is added on every request, whatever credentials are present.
            request.Headers.Add(CallerAppHeader, @"GARLETORStudio/" + StudioVersion);
        }
    }
}
