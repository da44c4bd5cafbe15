/*
 * Calls the token endpoints of the authorization server: it exchanges an authorization code and
 * its PKCE verifier for tokens, refreshes tokens and revokes a refresh token. Each call posts a
 * request model through the inherited RestClient with no cancellation and disposes the response
 * when the method returns. The two token calls deserialize the body into AccessTokenResponse
 * through TryDeserializeObject.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.RequestModels;
using Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication.ResponseModels;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.Authentication
{
    /// <summary>
    /// Represents the client related to authentication
    /// </summary>
    /// <inheritdoc cref="ClientBase" />
    /// <inheritdoc cref="IAuthenticationClient" />
    internal class AuthenticationClient : ClientBase, IAuthenticationClient
	{
		/// <summary>
		/// The URL for system token api.
		/// </summary>
		protected const string AuthTokenPath = "/oauth/token";

		/// <inheritdoc/>
		public async Task<AccessTokenResponse> GetAccessTokenAsync(string authorizationCode, string codeVerifier, string redirectUri, string clientId)
        {
            // CodeVerifier must be the value whose challenge was sent in the authorization URL, or
            // the exchange will not match.
            var request = new AccessTokenRequest
            {
                Code = authorizationCode,
                RedirectUri = redirectUri,
                ClientId = clientId,
                CodeVerifier = codeVerifier,
                GrantType = "authorization_code"
            };

            using var response = await RestClient.SendRequestAsync(AuthTokenPath, HttpMethod.Post, request, CancellationToken.None).ConfigureAwait(false);
            var responseMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return JsonConvertHelper.TryDeserializeObject<AccessTokenResponse>(responseMessage);
        }

        /// <inheritdoc/>
        public async Task<AccessTokenResponse> RefreshAccessTokenAsync(string refreshToken, string clientId)
        {
            // The property is named GrandType but serializes as grant_type, and the scope leaves
            // out mfa whichever authorization URL started the session.
            var request = new RefreshTokenRequest
            {
                GrandType = "refresh_token",
                Scope = "openid email profile offline_access",
                RefreshToken = refreshToken,
                ClientId = clientId
            };
            using var response = await RestClient.SendRequestAsync(AuthTokenPath, HttpMethod.Post, request, CancellationToken.None).ConfigureAwait(false);
            var responseMessage = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return JsonConvertHelper.TryDeserializeObject<AccessTokenResponse>(responseMessage);
        }

        /// <inheritdoc/>
        public async Task RevokeRefreshTokenAsync(string refreshToken, string clientId)
        {
            // ClientSecret is left unset, so only the client id and the token are populated.
            var request = new RevokeRefreshTokenRequest
            {
                ClientId = clientId,
                RefreshToken = refreshToken
            };
            // The response content is ignored, and the using only ensures that the response is
            // disposed.
            using var response = await RestClient.SendRequestAsync("/oauth/revoke", HttpMethod.Post, request, CancellationToken.None).ConfigureAwait(false);
        }
    }
}
