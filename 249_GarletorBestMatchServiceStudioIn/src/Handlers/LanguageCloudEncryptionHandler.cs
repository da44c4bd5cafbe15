/*
 * Extends the authorization handler by adding an encrypted-session-id header from the API context.
 * It then calls the base handler, which adds tenant and authorization data and sends the request.
 * The header is left out when the context has no session id.
 */
using System.Net.Http;
using System.Threading;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Handlers;

/// <summary>
/// <see cref="LanguageCloudAuthorizationHandler"/> that expects to receive an encryptionSessionId http header in every http request.   
/// </summary>
internal class LanguageCloudEncryptionHandler : LanguageCloudAuthorizationHandler
{
    private const string LanguageCloudEncryptiongHeader = "encrypted-session-id";

    internal LanguageCloudEncryptionHandler(IApiContext apiContext) : base(apiContext)
    {
    }

    protected override async System.Threading.Tasks.Task<HttpResponseMessage> SendAsync(
        HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        // Added before base.SendAsync because the request leaves for the next handler inside that
        // call.
        AddSessionIdToRequest(request);
        var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        return response;
    }

    private void AddSessionIdToRequest(HttpRequestMessage request)
    {
        var encryptionSessionId = _apiContext.EncryptionSessionId;

        if (!string.IsNullOrEmpty(encryptionSessionId))
        {
            request.Headers.Add(LanguageCloudEncryptiongHeader, encryptionSessionId);
        }
    }
}
