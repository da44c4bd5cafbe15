using System.Net.Http.Headers;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Authentication
{
    /// <summary>
    /// Implementations of this interface define a means to authenticate a rest client.
    /// </summary>
    public interface IRestClientAuthenticator
    {
        /// <summary>
        /// Logs in the user with the specified credentials and returns the authentication header to use when connecting.
        /// </summary>
        /// <returns>The authentication header to use when connecting to the TM service.</returns>
        AuthenticationHeaderValue LoginUser();

        /// <summary>
        /// Force a refresh of the authentication token.
        /// </summary>
        /// <returns>True of the token was successfully refreshed.</returns>
        bool ForceRefreshToken();

        /// <summary>
        /// Gets the <see cref="LoginType"/> we have connected with.
        /// </summary>
        /// <returns>The type of login that was used to logon.</returns>
        LoginType GetLoginType();
    }
}
