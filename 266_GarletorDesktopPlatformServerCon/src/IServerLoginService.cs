using System.Threading;
using System.Threading.Tasks;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// Signs in to a server's authentication service and hands back the tokens it issues.
    /// </summary>
    public interface IServerLoginService
    {
        /// <summary>
        /// Signs in with the credentials' user name and password (the current Windows account for a
        /// Windows user), asking for the given space-separated scopes.
        /// </summary>
        Task<LoginResponse> LoginAsync(string serverUri, UserCredentials credentials, string scopes);

        Task<LoginResponse> LoginAsync(string serverUri, UserCredentials credentials, string scopes, CancellationToken cancellationToken);

        /// <summary>
        /// Gets a new access token with the credentials' refresh token.
        /// </summary>
        Task<LoginResponse> LoginRefreshAsync(string serverUri, UserCredentials credentials);

        /// <summary>
        /// Completes a sign-in that asked for a second factor, with the one-time code the user gave
        /// and the token the first step returned.
        /// </summary>
        Task<LoginResponse> ValidateTwoFactorAsync(string serverUri, UserCredentials credentials, string otpCode, string otpToken);
    }
}
