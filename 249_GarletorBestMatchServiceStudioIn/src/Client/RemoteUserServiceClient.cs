/*
 * Calls identity and session endpoints for the signed-in user through the base client's
 * SendRequest and HandleServerResponse helpers. URLs, client id and tokens come from the shared
 * Context. Token calls go to the authorization server's oauth paths, while profile sync and
 * session calls go to the API URL. IsValidAccessToken combines them: it runs the profile sync and,
 * on AuthenticationException, refreshes the access token, stores it in Context and retries.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Authentication;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common.Identity;
using Garletor.BestMatchServiceStudioIntegration.Common.Identity.V2;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client;

public class RemoteUserServiceClient : AbstractApiClient, IRemoteUserService
{
    public RemoteUserServiceClient(IApiContext context, ILoggerFactory logFactory,
        INetworkConnectivity networkConnectivity, IEventAggregator eventAggregator,
        INetworkConnectionChecker networkConnectionChecker) : base(context, logFactory, networkConnectivity,
        eventAggregator, networkConnectionChecker)
    {
    }

    public virtual bool Logout()
    {
        try
        {
            var response = SendRequest(Context.LogoutUrl, "", HttpMethod.Get, null);
            if (response?.IsSuccessStatusCode != true)
            {
                // A null response also lands here, so HandleError must cope with null; the method
                // then returns false.
                HandleError(response);
                return false;
            }

            return true;
        }
        finally
        {
            // In a finally block, so the cache is cleared on success, failure and exceptions from
            // SendRequest alike.
            Context.TranslationResourcesCache.Clear();
        }
    }

    /// <summary>
    /// Allows a Studio user to login 
    /// </summary>
    /// <param name="authorizationCode">code from web drarovex login</param>
    /// <param name="codeVerifier">code verifier for PKCE flow</param>
    /// <param name="redirectUri">redirectUri to match the one from web drarovex login</param>
    /// <returns>access token</returns>

    public AccessTokenResponse GetAccessToken(string authorizationCode, string codeVerifier, string redirectUri)
    {
        // PKCE authorization-code exchange: the verifier goes with the code so the server can
        // match it to the challenge used in the web login.
        var request = new AccessTokenRequest
        {
            Code = authorizationCode,
            RedirectUri = redirectUri,
            ClientId = Context.ClientId,
            CodeVerifier = codeVerifier,
            GrandType = "authorization_code"
        };

        var response = SendRequest(Context.Auth0Url, "oauth/token", HttpMethod.Post, request);
        return HandleServerResponse<AccessTokenResponse>(response);
    }

    /// <summary>
    /// Allows a refresh token to be exchanged for a fresh access token and (if rotation is enabled) a new refresh token
    /// </summary>
    public AccessTokenResponse RefreshAccessToken()
    {
        var request = new RefreshTokenRequest
        {
            GrandType = "refresh_token",
            Scope = "openid email profile offline_access",
            RefreshToken = Context.RefreshToken,
            ClientId = Context.ClientId
        };

        var response = SendRequest(Context.Auth0Url, "oauth/token", HttpMethod.Post, request);
        // Unlike GetAccessToken, a null or failed response returns null here instead of going
        // through HandleServerResponse.
        if (response?.IsSuccessStatusCode != true)
        {
            return null;
        }

        return HandleServerResponse<AccessTokenResponse>(response);
    }

    /// <summary>
    /// Revokes a refresh token
    /// </summary>
    public void RevokeRefreshToken()
    {
        var request = new RevokeRefreshTokenRequest
        {
            ClientId = Context.ClientId,
            RefreshToken = Context.RefreshToken
        };

        var response = SendRequest(Context.Auth0Url, "oauth/revoke", HttpMethod.Post, request);
        // Only an explicit failure status reaches HandleError; a null response makes the
        // comparison false and is ignored.
        if (response?.IsSuccessStatusCode == false)
        {
            HandleError(response);
        }
    }

    /// <summary>
    /// Sync user information
    /// </summary>
    public void SyncUserProfile()
    {
        var syncUserProfileResponse = SyncUserProfileCall();
        // A null response or user sets UserId to null, overwriting any earlier value.
        Context.UserId = syncUserProfileResponse?.User?.Id;
    }

    private SyncUserProfileResponse SyncUserProfileCall()
    {
        var response = SendRequest(Context.ApiUrl, "gw-identity-web/sync-user-profile", HttpMethod.Put, null);
        return HandleServerResponse<SyncUserProfileResponse>(response);
    }

    /// <summary>
    /// Determines whether the current access token is valid, refreshing it if necessary
    /// </summary>
    public bool IsValidAccessToken()
    {
        var canUseSyncUserProfile = false;
        var attempts = 0;

        // At most two refreshes. If the sync keeps throwing AuthenticationException, it runs twice
        // with a refresh after each failure, and the method returns false. Any other exception
        // propagates.
        while (!canUseSyncUserProfile && attempts < 2)
        {
            try
            {
                SyncUserProfileCall();
                canUseSyncUserProfile = true;
            }
            catch (AuthenticationException)
            {
                var refreshTokenResponse = AttemptToRefreshAccessToken();
                // The new token replaces Context.AccessToken before the retry so the next sync
                // uses it; the refresh token in Context is not updated here.
                Context.AccessToken = refreshTokenResponse.AccessToken;

                attempts++;
                canUseSyncUserProfile = false;
            }
        }

        return canUseSyncUserProfile;
    }

    /// <summary>
    /// Attempts to refresh the access token
    /// </summary>
    private RefreshTokenResponse AttemptToRefreshAccessToken()
    {
        // Same body as RefreshAccessToken, but the response is read as RefreshTokenResponse with
        // no status check beforehand.
        var refreshTokenRequest = new RefreshTokenRequest
        {
            GrandType = "refresh_token",
            Scope = "openid email profile offline_access",
            RefreshToken = Context.RefreshToken,
            ClientId = Context.ClientId
        };

        var refreshTokenResponse = SendRequest(Context.Auth0Url, "oauth/token", HttpMethod.Post, refreshTokenRequest);
        return HandleServerResponse<RefreshTokenResponse>(refreshTokenResponse);
    }

    public void ReleaseSession(List<string> additionalTenantsToRelease = null)
    {
        // Without a selected tenant, no request is sent.
        if (string.IsNullOrEmpty(Context.SelectedTenantId))
        {
            return;
        }
        // The result is not checked; the optional extra tenant list is passed along with the
        // release call.
        SendRequestAndForget(Context.ApiUrl, "/sessions/release", HttpMethod.Delete, additionalTenantsToRelease);
    }

    public void SetWorkingAccount(string accountId)
    {
        // For account "42" the path is /studio/session/oos-account/42.
        var path = string.Format("/studio/session/oos-account/{0}", accountId);

        // This overload takes only a path, unlike the calls above that pass a base URL first.
        var response = SendRequest(path, HttpMethod.Put, null);

        if (!response.IsSuccessStatusCode)
        {
            HandleError(response);
        }
    }
}
