// The server API client SDK's (236, GARLETOR.ApiClientSDK.GS) authorization handler, which 236 does not hold
// yet: built here until it is written there (then this file goes; the two would otherwise only warn, CS0436).
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Interfaces;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    /// <summary>
    /// Puts the bearer token of an authentication handler on every request, signing in first when
    /// there is no token or it has run out.
    /// </summary>
    public class GSDefaultAuthorizationHandler : DelegatingHandler
    {
        private readonly IRestAuthenticationHandler _authenticationHandler;

        public GSDefaultAuthorizationHandler(IRestAuthenticationHandler authenticationHandler)
        {
            _authenticationHandler = authenticationHandler;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(_authenticationHandler.BearerToken) || _authenticationHandler.IsTokenExpired)
            {
                await _authenticationHandler.LoginUserAsync().ConfigureAwait(false);
            }

            if (!string.IsNullOrEmpty(_authenticationHandler.BearerToken))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _authenticationHandler.BearerToken);
            }

            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}
