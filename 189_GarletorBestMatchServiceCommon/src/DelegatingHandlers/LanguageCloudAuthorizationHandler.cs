/*
 * Stamps each outgoing HTTP request with tenant, credential and caller details before passing it
 * down the handler chain. SendAsync first rewrites the URI to carry a "tenant" query parameter
 * when a tenant is selected. It then sets a bearer Authorization header, an optional Tracking
 * header and the caller-app header. Every value is read from the shared IApiContext at send time,
 * so later context changes apply to later requests.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

using Garletor.Versioning;

namespace Garletor.BestMatchService.Common.DelegatingHandlers
{
    internal class LanguageCloudAuthorizationHandler : DelegatingHandler
    {
        private const string LanguageCloudTrackingHeader = "Tracking";
        private const string CallerAppHeader = "X-LC-Caller-App";

        protected readonly IApiContext _apiContext;

        /// <summary>
        /// Static, so all handler instances share one value, and each constructor call overwrites
        /// it.
        /// </summary>
        internal static string StudioVersion { get; set; }

        internal LanguageCloudAuthorizationHandler(IApiContext apiContext)
        {
            _apiContext = apiContext;
            StudioVersion = $"2021-{Versions.GetBuildVersion()}";
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            AddTenant(request);
            AddAuthenticationToRequest(request);
            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }

        private void AddTenant(HttpRequestMessage request)
        {
            if (!string.IsNullOrEmpty(_apiContext.SelectedTenantId))
            {
                var uriBuilder = new UriBuilder(request.RequestUri);

                // Existing query parameters are kept; assigning the key replaces any earlier
                // "tenant" value rather than adding a second one.
                var queryParams = System.Web.HttpUtility.ParseQueryString(uriBuilder.Query);

                queryParams["tenant"] = $"LC-{_apiContext.SelectedTenantId}";

                uriBuilder.Query = queryParams.ToString();

                request.RequestUri = uriBuilder.Uri;
            }
        }

        private void AddAuthenticationToRequest(HttpRequestMessage request)
        {
            string authenticationToken = null;

            if (!String.IsNullOrEmpty(_apiContext.AccessToken))
            {
                authenticationToken = _apiContext.AccessToken;
            }
            // An API key wins over an access token: when both are set, the header becomes "bearer
            // apiKey=<key>".
            if (!String.IsNullOrEmpty(_apiContext.ApiKey))
            {
                authenticationToken = "apiKey=" + _apiContext.ApiKey;
            }

            if (!String.IsNullOrEmpty(authenticationToken))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("bearer", authenticationToken);
            }

            // Tracking is sent only when both the key and the instance id are present.
            if (!String.IsNullOrEmpty(_apiContext.ApplicationKey) && !String.IsNullOrEmpty(_apiContext.ApplicationInstanceId))
            {
                var trackingValue = "applicationKey=" + _apiContext.ApplicationKey + " applicationInstance=" + _apiContext.ApplicationInstanceId;
                request.Headers.Add(LanguageCloudTrackingHeader, trackingValue);
            }

            // Headers.Add appends, so a request that already carries this header gains a second
            // value.
            request.Headers.Add(CallerAppHeader, $"GARLETORStudio/{StudioVersion}");
        }
    }
}
