/*
 * Takes a bearer token that the caller already holds in the auth info, without logging in, and
 * registers it in the identity service on first use.
 */
using System;
using System.Net.Http.Headers;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Authentication
{
    public class SsoRestClientAuthenticator : IRestClientAuthenticator
    {
        private TmServiceRestClientAuthInfo _authInfo;

        private Uri _baseUrl;

        private IIdentityService _identityService;

        public SsoRestClientAuthenticator(Uri baseUrl, TmServiceRestClientAuthInfo authInfo, IIdentityService identityService)
        {
            _baseUrl = baseUrl;
            _authInfo = authInfo;
            _identityService = identityService;
        }

        public LoginType GetLoginType()
        {
            return _authInfo.LoginType;
        }

        public bool ForceRefreshToken()
        {
            // Always false, so no new login is ever requested.
            return false;
        }

        public AuthenticationHeaderValue LoginUser()
        {
            // On a cache hit the cached token wins over the one in the auth info.
            if (_identityService.TryGetToken(_baseUrl, _authInfo.Username, out string token))
            {
                return new AuthenticationHeaderValue("Bearer", token);
            }

            // The token is cached 30 seconds short of its stated lifetime, so ExpirationTime 3600
            // gives 3570 seconds.
            _identityService.AddUser(_baseUrl, _authInfo.Username, _authInfo.AuthToken, TimeSpan.FromSeconds(_authInfo.ExpirationTime - 30));
            return new AuthenticationHeaderValue("Bearer", _authInfo.AuthToken);
        }
    }
}
