/*
 * Reuses the Garletor password-grant flow and token cache unchanged and overrides only the HTTP
 * client factory, so that requests carry the current Windows user's default credentials.
 */
using System;
using System.Net.Http;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Authentication
{
    public class WindowsRestClientAuthenticator : GarletorRestClientAuthenticator
    {
        public WindowsRestClientAuthenticator(Uri baseUrl, TmServiceRestClientAuthInfo authInfo, IIdentityService identityService)  : base(baseUrl, authInfo, identityService)
        {
        }

        internal override HttpClient CreateHttpClient()
        {
            var httpHandler = new HttpClientHandler { UseDefaultCredentials = true };
            return new HttpClient(httpHandler);
        }
    }
}
