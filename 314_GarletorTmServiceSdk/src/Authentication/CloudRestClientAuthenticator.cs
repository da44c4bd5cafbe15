using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Authentication
{
    /// <summary>
    /// Signs in a cloud user with name and password and returns a session header.
    /// </summary>
    public class CloudRestClientAuthenticator : IRestClientAuthenticator
    {
        private TmServiceRestClientAuthInfo _authInfo;

        private Uri _baseUrl;

        private IIdentityService _identityService;


        public CloudRestClientAuthenticator(Uri baseUrl, TmServiceRestClientAuthInfo authInfo, IIdentityService identityService)
        {
            _baseUrl = baseUrl;
            _authInfo = authInfo;
            _identityService = identityService;
        }

        public LoginType GetLoginType()
        {
            return _authInfo.LoginType;
        }

        /// <summary>
        /// True when the identity service holds no cached token for this URL and user name.
        /// </summary>
        public bool ForceRefreshToken()
        {
            return !_identityService.TryGetToken(_baseUrl, _authInfo.Username, out string token);
        }

        /// <summary>
        /// Posts the credentials as JSON on every call and blocks until the response arrives. A
        /// non-success status throws. The token is cached for thirty minutes, the cloud session's
        /// timeout, so that ForceRefreshToken asks for no new login before then.
        /// </summary>
        public AuthenticationHeaderValue LoginUser()
        {
            var httpClient = new HttpClient();
            httpClient.BaseAddress = _baseUrl;

            var userData = JsonConvert.SerializeObject(new { Name = _authInfo.Username, _authInfo.Password });
            HttpContent loginContent = new StringContent(userData, Encoding.UTF8, "application/json");
            var message = httpClient.PostAsync("/gw-identity-web/login", loginContent).Result;
            message.EnsureSuccessStatusCode();

            var result = message.Content.ReadAsStringAsync().Result;
            var loginResult = JsonConvert.DeserializeAnonymousType(result, new { Token = ""});
            _identityService.Upsert(_baseUrl, _authInfo.Username, loginResult.Token, TimeSpan.FromMinutes(30));

            // Uses the "LC" scheme with the token prefixed by "SID=", not a bearer token.
            return new AuthenticationHeaderValue("LC", "SID=" + loginResult.Token);
        }
    }
}
