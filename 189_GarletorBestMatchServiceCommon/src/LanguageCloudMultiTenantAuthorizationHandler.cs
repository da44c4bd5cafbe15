/*
 * Prepares Language Cloud requests that may target an account other than the selected tenant. The
 * tenant comes from MultiTenantInfo: the per-request account if one is set, otherwise the API
 * context's selected tenant. The authorization, tracking and caller-app headers are built from the
 * API context in the same way as the single-tenant handler. The version string is computed once
 * for the type instead of once per instance.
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
    /// All calls to Language Cloud should occur via this handler to ensure that the correct authentication
    /// objects are in place when changing tenant
    /// </summary>
    public class LanguageCloudMultiTenantAuthorizationHandler : DelegatingHandler
    {
        private const string LanguageCloudTrackingHeader = "Tracking";
        private const string CallerAppHeader = "X-LC-Caller-App";
        
        private readonly MultiTenantInfo _multiTenantInfo;

        private static string StudioVersion { get; }

        static LanguageCloudMultiTenantAuthorizationHandler()
        {
            // The static constructor runs once, before the type is first used, so every instance
            // shares one value.
            StudioVersion = $"2021-{Versions.GetBuildVersion()}";
        }

        public LanguageCloudMultiTenantAuthorizationHandler(MultiTenantInfo multiTenantInfo)
        {
            _multiTenantInfo = multiTenantInfo;
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            AddSpecificAccount(request);
            AddAuthenticationToRequest(request);

            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// An account set for the request takes priority; for example, AccountForRequest "7" gives
        /// tenant=LC-7 whatever the selected tenant is.
        /// </summary>
        private void AddSpecificAccount(HttpRequestMessage request)
        {
            // Without an account for the request we use the selectedTenantId
            var tenantId = string.IsNullOrEmpty(_multiTenantInfo.AccountForRequest)
                ? _multiTenantInfo.ApiContext.SelectedTenantId 
                : _multiTenantInfo.AccountForRequest;

            UriBuilder uriBuilder = new UriBuilder(request.RequestUri);
            var values = HttpUtility.ParseQueryString(uriBuilder.Query);
            // The tenant parameter is written even when both ids are empty, which gives
            // tenant=LC-.
            values["tenant"] = "LC-" + tenantId;
            uriBuilder.Query = values.ToString();
            request.RequestUri = uriBuilder.Uri;
        }

        private void AddAuthenticationToRequest(HttpRequestMessage requestMessage)
        {
            string token = null;

            // The API key, when present, replaces the access token as the bearer value.
            if (!string.IsNullOrEmpty(_multiTenantInfo.ApiContext.AccessToken))
            {
                token = _multiTenantInfo.ApiContext.AccessToken;
            }

            if (!string.IsNullOrEmpty(_multiTenantInfo.ApiContext.ApiKey))
            {
                token = $"apiKey={_multiTenantInfo.ApiContext.ApiKey}";
            }

            if (!string.IsNullOrEmpty(token))
            {
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
            }

            // Tracking is sent only when both the application key and the instance id are
            // non-empty.
            if (!string.IsNullOrEmpty(_multiTenantInfo.ApiContext.ApplicationKey) &&
                !string.IsNullOrEmpty(_multiTenantInfo.ApiContext.ApplicationInstanceId))
            {
                string trackingHeaderValue = "applicationKey=" + _multiTenantInfo.ApiContext.ApplicationKey +
                                             " applicationInstance=" + _multiTenantInfo.ApiContext.ApplicationInstanceId;

                requestMessage.Headers.Add(LanguageCloudTrackingHeader, trackingHeaderValue);
            }

            // The caller-app header is added on every request and carries the version computed in
            // the static constructor.
            requestMessage.Headers.Add(CallerAppHeader, @"GARLETORStudio/" + StudioVersion);
        }
    }
}
