/*
 * Gets a bearer token for a user through an OAuth password grant, posted as form data to the
 * server's token endpoint, and keeps it in the shared identity service keyed by base URL and
 * username. LoginUser checks that cache first and posts only when no token is found.
 * ForceRefreshToken returns true whenever the cache holds no token. The HTTP client comes from an
 * overridable factory, so a subclass can change how the handler authenticates.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Authentication
{
    public class GarletorRestClientAuthenticator : IRestClientAuthenticator
    {
        private TmServiceRestClientAuthInfo _authInfo;

        private Uri _baseUrl;

        private IIdentityService _identityService;

        public GarletorRestClientAuthenticator(Uri baseUrl, TmServiceRestClientAuthInfo authInfo, IIdentityService identityService)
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
            return !_identityService.TryGetToken(_baseUrl, _authInfo.Username, out string token);
        }

        public AuthenticationHeaderValue LoginUser()
        {
            // A cached token is reused as is, so while it lives no request is sent.
            if (_identityService.TryGetToken(_baseUrl, _authInfo.Username, out string token))
            {
                return new AuthenticationHeaderValue("Bearer", token);
            }

            var httpClient = CreateHttpClient();
            httpClient.BaseAddress = _baseUrl;
            // The client itself is identified by a Basic header, and the user's credentials travel
            // in the form body.
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", "<base64-client-credentials>");

            var emailPasswordCredentials = new[] { 
                new KeyValuePair<string, string>("username", _authInfo.Username), 
                new KeyValuePair<string, string>("password", _authInfo.Password), 
                new KeyValuePair<string, string>("scope", "ManagementRestApi TMServerRestApi"),
                new KeyValuePair<string, string>("grant_type", "password") 
            };
            FormUrlEncodedContent requestContent = new FormUrlEncodedContent(emailPasswordCredentials);

            // Blocks on the async call; a non-success status throws before anything is cached.
            var message = httpClient.PostAsync("/authentication/api/token", requestContent).Result;
            message.EnsureSuccessStatusCode();

            var result = message.Content.ReadAsStringAsync().Result;
            var loginResult = JsonConvert.DeserializeAnonymousType(result, new { access_token = "", expires_in = 0 });
            token = loginResult.access_token;
            // The token is cached one hour shorter than the server's lifetime: expires_in 86400
            // gives 82800 seconds (23 hours).
            _identityService.AddUser(_baseUrl, _authInfo.Username, token, TimeSpan.FromSeconds(loginResult.expires_in - 3600));

            return new AuthenticationHeaderValue("Bearer", token);
        }

        /// <summary>
        /// Virtual so that a subclass can supply another handler; here no default Windows
        /// credentials are sent.
        /// </summary>
        internal virtual HttpClient CreateHttpClient()
        {
            var httpHandler = new HttpClientHandler { UseDefaultCredentials = false};

            return new HttpClient(httpHandler);
        }
    }
}
