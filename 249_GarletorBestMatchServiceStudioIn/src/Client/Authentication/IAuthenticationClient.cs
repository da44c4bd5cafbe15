/*
 * Declares the token calls of the authentication service: exchange an authorization code, PKCE
 * code verifier and redirect URI for tokens, refresh an access token, and revoke a refresh token.
 * Each call also takes the client id.
 */
using Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.ResponseModels;
using System.Threading.Tasks;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication
{
    internal interface IAuthenticationClient
    {
        Task<AccessTokenResponse> GetAccessTokenAsync(string authorizationCode, string codeVerifier, string redirectUri, string clientId);

        Task<AccessTokenResponse> RefreshAccessTokenAsync(string refreshToken, string clientId);

        Task RevokeRefreshTokenAsync(string refreshToken, string clientId);
    }
}
