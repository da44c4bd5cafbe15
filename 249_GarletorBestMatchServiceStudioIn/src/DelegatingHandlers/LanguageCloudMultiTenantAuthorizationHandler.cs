/*
 * HTTP message handler that prepares each outgoing request before passing it down the pipeline. It
 * sets the tenant query parameter, then adds a bearer token, a tracking header and a caller-app
 * header from the API context held in MultiTenantInfo. The tenant is the per-request account when
 * one is set, otherwise the context's selected tenant. The studio version for the caller-app
 * header is computed once per process.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Web;
using Garletor.Versioning;

namespace Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers;

public class LanguageCloudMultiTenantAuthorizationHandler : DelegatingHandler
{
    private const string LanguageCloudTrackingHeader = "Tracking";
    private const string CallerAppHeader = "X-LC-Caller-App";
    private static string StudioVersion { get; }
    private readonly MultiTenantInfo _multiTenantInfo;

    static LanguageCloudMultiTenantAuthorizationHandler()
    {
        var buildVersion = Versions.GetBuildVersion();
        // A build version of "17.1" gives "2024-17.1"; a blank build version gives null, and the
        // caller-app header is then skipped.
        StudioVersion = string.IsNullOrWhiteSpace(buildVersion) ? null : "2024-" + buildVersion;
    }

    public LanguageCloudMultiTenantAuthorizationHandler(MultiTenantInfo multiTenantInfo)
    {
        _multiTenantInfo = multiTenantInfo;
    }

    protected override async System.Threading.Tasks.Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        AddSpecificAccount(request);
        AddAuthenticationToRequest(request);

        return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
    }

    private void AddSpecificAccount(HttpRequestMessage request)
    {
        // Unlike the single-tenant handler, the parameter is set even when both ids are empty,
        // which gives tenant=LC-.
        var accountId = string.IsNullOrEmpty(_multiTenantInfo.AccountForRequest)
            ? _multiTenantInfo.ApiContext.SelectedTenantId
            : _multiTenantInfo.AccountForRequest;

        var uri = new UriBuilder(request.RequestUri);
        var queryString = HttpUtility.ParseQueryString(uri.Query);
        // Replaces any existing tenant value; for account 7, ?a=1 becomes ?a=1&tenant=LC-7.
        queryString["tenant"] = "LC-" + accountId;
        uri.Query = queryString.ToString();
        request.RequestUri = uri.Uri;
    }

    private void AddAuthenticationToRequest(HttpRequestMessage requestMessage)
    {
        string accessToken = null;

        // add access token (given from login from server)
        if (!string.IsNullOrEmpty(_multiTenantInfo.ApiContext.AccessToken))
        {
            accessToken = _multiTenantInfo.ApiContext.AccessToken;
        }

        if (!string.IsNullOrEmpty(accessToken))
        {
            requestMessage.Headers.Authorization = new AuthenticationHeaderValue("bearer", accessToken);
        }

        //Add tracking header with application key and instance id
        if (!string.IsNullOrEmpty(_multiTenantInfo.ApiContext.ApplicationKey) &&
            !string.IsNullOrEmpty(_multiTenantInfo.ApiContext.ApplicationInstanceId))
        {
            // Both values share one header, separated by a space, and the header is sent only when
            // both are present.
            var headerValue = "applicationKey=" + _multiTenantInfo.ApiContext.ApplicationKey +
                              " applicationInstance=" + _multiTenantInfo.ApiContext.ApplicationInstanceId;
            requestMessage.Headers.Add(LanguageCloudTrackingHeader, headerValue);
        }

        if (!string.IsNullOrWhiteSpace(StudioVersion))
        {
            requestMessage.Headers.Add(CallerAppHeader, $"GARLETORStudio/{StudioVersion}");
        }
    }
}
