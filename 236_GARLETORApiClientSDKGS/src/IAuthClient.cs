namespace GARLETOR.ApiClientSDK.GS
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Models;

    /// <summary>
    /// IAuthClient
    /// </summary>
    /// <seealso cref="GSClient" />
    /// <seealso cref="IAuthClient" />
    public interface IAuthClient
    {
        //auth_health service endpoints
        /// <summary>
        /// Gets the application server versions.
        /// </summary>
        /// <returns></returns>
        RestHealth GetApplicationServerVersions();

        /// <summary>
        /// Gets the application server versions asynchronous.
        /// </summary>
        /// <returns></returns>
        Task<RestHealth> GetApplicationServerVersionsAsync();
        /// <summary>
        /// Gets the application server versions v2.
        /// </summary>
        /// <returns></returns>
        ServiceHealth GetApplicationServerVersionsV2();
        /// <summary>
        /// Gets the application server versions v2 asynchronous.
        /// </summary>
        /// <returns></returns>
        Task<ServiceHealth> GetApplicationServerVersionsV2Async();
        /// <summary>
        /// Determines whether this instance is rest.
        /// </summary>
        /// <returns></returns>
        bool IsRest();
        /// <summary>
        /// Determines whether [is rest asynchronous].
        /// </summary>
        /// <returns></returns>
        Task<bool> IsRestAsync();

        /// <summary>
        /// Gets all identity providers.
        /// </summary>
        /// <returns> List of identity providers. </returns>
        Task<List<IdentityProviderResponse>> GetIdentityProvidersAsync();

        /// <summary>
        /// Logins the asynchronous.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="scopes">The list of scopes.</param>
        /// <param name="clientId">The desktop application unique client ID (GUID).</param>
        /// <returns></returns>
        Task<LoginResponse> LoginAsync(string userName, string password, string scopes, string clientId = null);

        /// <summary>
        /// Logins the asynchronous.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="scopes">The list of scopes.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="clientId">The desktop application unique client ID (GUID).</param>
        /// <returns></returns>
        Task<LoginResponse> LoginAsync(string userName, string password, string scopes, CancellationToken cancellationToken, string clientId =null);

        /// <summary>
        /// Completes two factor login for a user.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="otpCode"></param>
        /// <param name="otpToken"></param>
        /// <returns>
        /// Valid token pair if success.
        /// </returns>
        Task<LoginResponse> ValidateTwoFactorAsync(string userName, string otpCode, string otpToken);

        /// <summary>
        /// Completes two factor login for a user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="otpCode">The otp code.</param>
        /// <param name="otpToken">The otp token.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// Valid token pair if success.
        /// </returns>
        Task<LoginResponse> ValidateTwoFactorAsync(string userName, string otpCode, string otpToken, CancellationToken cancellationToken);

        /// <summary>
        /// Refreshes the token using a valid refresh token.
        /// </summary>
        /// <param name="clientId">The client ID.</param>
        /// <param name="clientToken">The client token.</param>
        /// <param name="refreshToken">The refresh token.</param>
        /// <returns></returns>
        Task<LoginResponse> LoginRefreshAsync(string clientId, string clientToken, string refreshToken);

        /// <summary>
        /// Refreshes the token using a valid refresh token.
        /// </summary>
        /// <param name="clientId">The client ID.</param>
        /// <param name="clientToken">The client token.</param>
        /// <param name="refreshToken">The refresh token.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        Task<LoginResponse> LoginRefreshAsync(string clientId, string clientToken, string refreshToken, CancellationToken cancellationToken);

        /// <summary>
        /// Tokens the exchange asynchronous.
        /// </summary>
        /// <param name="ssoToken">The single sign on token.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// Token pair if valid.
        /// </returns>
        Task<string> TokenExchangeAsync(string ssoToken, CancellationToken cancellationToken);

        /// <summary>
        /// Tokens the exchange asynchronous.
        /// </summary>
        /// <param name="ssoToken">The single sign on token.</param>
        /// <returns>
        /// Token pair if valid.
        /// </returns>
        Task<string> TokenExchangeAsync(string ssoToken);

        /// <summary>
        /// Strips the bearer part of the token and returns the SAML token.
        /// </summary>
        /// <returns>
        /// The SAML token.
        /// </returns>
        string SamlTokenFromBearer();

        /// <summary>
        /// Strips the bearer part of the bearer token and returns the SAML token.
        /// </summary>
        /// <returns>
        /// The SAML token.
        /// </returns>
        Task<string> SamlTokenFromBearerAsync();
    }
}
