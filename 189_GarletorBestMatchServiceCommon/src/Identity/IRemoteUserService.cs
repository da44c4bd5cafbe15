/*
 * Declares remote user-session operations: logout, getting an access token from an authorization
 * code and code verifier, refreshing and revoking tokens, profile sync, session release, token
 * validity and working-account selection.
 */
using System.Collections.Generic;

namespace Garletor.BestMatchService.Common.Identity
{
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
