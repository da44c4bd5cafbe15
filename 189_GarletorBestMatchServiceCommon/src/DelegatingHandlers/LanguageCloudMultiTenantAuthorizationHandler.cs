/*
 * Outgoing message handler that, before passing each request down the pipeline, rewrites its
 * tenant query parameter and adds bearer, tracking and caller-app headers. All values are read
 * from the shared MultiTenantInfo at send time, so they follow changes to that object between
 * requests. The tenant parameter it writes has the tenant=LC- form that
 * LanguageCloudCalReleaseManager.RegisterCal looks for.
 */
namespace Garletor.BestMatchService.Common.DelegatingHandlers
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web;

    using Garletor.Versioning;

    [SuppressMessage("ReSharper", "CheckNamespace")]
    [CLSCompliant(false)]
    public class LanguageCloudMultiTenantAuthorizationHandler : DelegatingHandler
    {
        private const string LanguageCloudTrackingHeader = "Tracking";
        private const string CallerAppHeader = "X-LC-Caller-App";

        private readonly MultiTenantInfo _multiTenantInfo;

        public LanguageCloudMultiTenantAuthorizationHandler(MultiTenantInfo multiTenantInfo)
        {
            this._multiTenantInfo = multiTenantInfo;
        }

        private static string StudioVersion { get; }

        /// <summary>
        /// Computed once per process; a blank build version leaves StudioVersion null so the
        /// caller-app header is skipped, otherwise the version gets a 2022- prefix.
        /// </summary>
        static LanguageCloudMultiTenantAuthorizationHandler()
        {
            StudioVersion = string.IsNullOrWhiteSpace(Versions.GetBuildVersion()) ? null : "2022-" + Versions.GetBuildVersion();
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            this.AddSpecificAccount(request);

            this.AddAuthenticationToRequest(request);

            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }

        private void AddSpecificAccount(HttpRequestMessage request)
        {
            // An explicit AccountForRequest wins; otherwise the tenant selected in the API context
            // is used.
            var account = string.IsNullOrEmpty(this._multiTenantInfo.AccountForRequest) ? this._multiTenantInfo.ApiContext.SelectedTenantId : this._multiTenantInfo.AccountForRequest;

            var uriBuilder = new UriBuilder(request.RequestUri);

            var newQuery = HttpUtility.ParseQueryString(uriBuilder.Query);
            // Setting the key overwrites any existing tenant parameter, so the query carries
            // exactly one, in the form LC-<account>, while other parameters are kept.
            newQuery["tenant"] = $"LC-{account}";
            uriBuilder.Query = newQuery.ToString();
            request.RequestUri = uriBuilder.Uri;
        }

        private void AddAuthenticationToRequest(HttpRequestMessage requestMessage)
        {
            var token = this._multiTenantInfo.ApiContext.AccessToken;

            if (!string.IsNullOrEmpty(token))
            {
                // Without a token no Authorization header is set, and any header already on the
                // request stays.
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
            }

            // our tracking code
            if (!string.IsNullOrEmpty(this._multiTenantInfo.ApiContext.ApplicationKey)
                && !string.IsNullOrEmpty(this._multiTenantInfo.ApiContext.ApplicationInstanceId))
            {
                var tracking = $"applicationKey={this._multiTenantInfo.ApiContext.ApplicationKey} " +
                               $"applicationInstance={this._multiTenantInfo.ApiContext.ApplicationInstanceId}";

                requestMessage.Headers.Add(LanguageCloudTrackingHeader, tracking);
            }

            if (!string.IsNullOrWhiteSpace(StudioVersion))
            {
                requestMessage.Headers.Add(CallerAppHeader, $"GARLETORStudio/{StudioVersion}");
            }
        }
    }
}
