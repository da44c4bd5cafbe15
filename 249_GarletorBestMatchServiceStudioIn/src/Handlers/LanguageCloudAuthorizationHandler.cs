/*
 * Message handler that adds a tenant query parameter, bearer token, tracking header and caller-app
 * header from the shared API context to each outgoing request. A handler built with a tenant id
 * always uses it; otherwise the context's selected tenant is read on every request. Subclasses add
 * their own headers and then call this SendAsync.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Web;
using Garletor.Versioning;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Handlers;

internal class LanguageCloudAuthorizationHandler : DelegatingHandler
{
    private const string LanguageCloudTrackingHeader = "Tracking";
    private const string CallerAppHeader = "X-LC-Caller-App";

    protected readonly IApiContext _apiContext;

    private readonly string _tenantId;

    internal static string StudioVersion { get; set; }

    internal LanguageCloudAuthorizationHandler(IApiContext apiContext)
    {
        _apiContext = apiContext;
        // StudioVersion is static, so every new handler rewrites the shared value; a blank build
        // version still gives "2024-".
        StudioVersion = "2024-" + Versions.GetBuildVersion();
    }

    /// <summary>
    /// A client built for one tenant sends its requests for that tenant, whichever the session works in.
    /// </summary>
    internal LanguageCloudAuthorizationHandler(IApiContext apiContext, string tenantId) : this(apiContext)
    {
        _tenantId = tenantId;
    }

    protected override async System.Threading.Tasks.Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        AddTenant(request);
        AddAuthenticationToRequest(request);

        return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
    }

    private void AddTenant(HttpRequestMessage request)
    {
        // When both ids are null or empty, the URI is left unchanged.
        var tenantId = _tenantId ?? _apiContext.SelectedTenantId;
        if (!string.IsNullOrEmpty(tenantId))
        {
            var uri = new UriBuilder(request.RequestUri);
            var queryString = HttpUtility.ParseQueryString(uri.Query);
            queryString["tenant"] = "LC-" + tenantId;
            uri.Query = queryString.ToString();
            request.RequestUri = uri.Uri;
        }
    }

    private void AddAuthenticationToRequest(HttpRequestMessage request)
    {
        string accessToken = null;

        // add access token (given from login from server)
        if (!string.IsNullOrEmpty(_apiContext.AccessToken))
        {
            accessToken = _apiContext.AccessToken;
        }

        if (!string.IsNullOrEmpty(accessToken))
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("bearer", accessToken);
        }

        //Add tracking header with application key and instance id
        if (!string.IsNullOrEmpty(_apiContext.ApplicationKey) && !string.IsNullOrEmpty(_apiContext.ApplicationInstanceId))
        {
            // Sent only when both values exist; the two values share one header separated by a
            // space.
            var headerValue= "applicationKey=" + _apiContext.ApplicationKey + " applicationInstance=" + _apiContext.ApplicationInstanceId;
            request.Headers.Add(LanguageCloudTrackingHeader, headerValue);
        }

        // Sent on every request, even when StudioVersion is null, which gives "GARLETORStudio/".
        request.Headers.Add(CallerAppHeader, $"GARLETORStudio/{StudioVersion}");
    }
}
