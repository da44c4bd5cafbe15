using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Extensions
{
    public static class UserCredentialsExtensions
    {
        /// <summary>
        /// Takes over the tokens of a sign-in: the access token, when it runs out, and the refresh
        /// token where the server issued a new one.
        /// </summary>
        public static void UpdateLogin(this UserCredentials credentials, LoginResponse loginResponse)
        {
            credentials.AuthToken = loginResponse.AccessToken;
            credentials.ExpirationDate = UserCredentials.GetAdjustedExpiration(loginResponse.ExpiresIn);
            if (!string.IsNullOrEmpty(loginResponse.RefreshToken))
            {
                credentials.RefreshToken = loginResponse.RefreshToken;
            }
        }
    }
}
