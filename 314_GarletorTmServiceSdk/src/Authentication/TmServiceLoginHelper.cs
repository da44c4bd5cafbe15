/*
 * Picks one authenticator from the login type in the auth info and forwards each
 * IRestClientAuthenticator call to it, so callers deal with a single type whatever the login type.
 */
using System;
using System.Net.Http.Headers;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Authentication
{
    /// <summary>
    /// Helper class for login to TmService
    /// </summary>
    public class TmServiceLoginHelper : IRestClientAuthenticator
    {
        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        private readonly IRestClientAuthenticator _authenticator;

        public TmServiceLoginHelper(TmServiceRestClientAuthInfo authInfo, Uri baseUrl, 
            IIdentityService identityService)
        {
            // Only these four values set the field; for any other it stays null, and each
            // forwarding method would then throw a NullReferenceException.
            switch (authInfo.LoginType)
            {

                case LoginType.GarletorUser:
                    _authenticator = new GarletorRestClientAuthenticator(baseUrl, authInfo, identityService);
                    break;
                case LoginType.WindowsUser:
                    // Runs the same token flow as a Garletor user but sends the current Windows
                    // credentials.
                    _authenticator = new WindowsRestClientAuthenticator(baseUrl, authInfo, identityService);
                    break;
                case LoginType.SsoUser:
                    _authenticator = new SsoRestClientAuthenticator(baseUrl, authInfo, identityService);
                    break;
                case LoginType.CloudUser:
                    _authenticator = new CloudRestClientAuthenticator(baseUrl, authInfo, identityService);
                    break;
            }
        }

        public LoginType GetLoginType()
        {
            return _authenticator.GetLoginType();
        }

        public AuthenticationHeaderValue LoginUser()
        {
            return _authenticator.LoginUser();
        }

        public bool ForceRefreshToken()
        {
            return _authenticator.ForceRefreshToken();
        }
    }
}
