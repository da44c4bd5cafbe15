using System.Collections.Generic;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Identity
{
    /// <summary>
    /// The user's session with the cloud's identity service: signing in and out, the access token, the working account.
    /// </summary>
    public interface IRemoteUserService
    {
        bool Logout();

        AccessTokenResponse GetAccessToken(string authorizationCode, string codeVerifier, string redirectUri);

        AccessTokenResponse RefreshAccessToken();

        void RevokeRefreshToken();

        void SyncUserProfile();

        void ReleaseSession(List<string> additionalTenantsToRelease = null);

        bool IsValidAccessToken();

        void SetWorkingAccount(string accountId);
    }
}
