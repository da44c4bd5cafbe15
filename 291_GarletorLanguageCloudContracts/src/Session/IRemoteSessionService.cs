using Garletor.LanguageCloud.Contracts.Account;
using Garletor.LanguageCloud.Contracts.Session.To;

namespace Garletor.LanguageCloud.Contracts.Session;

/// <summary>
/// Proxy for calls to the remote session services.
/// </summary>
public interface IRemoteSessionService
{
    /// <summary>
    /// Validates the unique token.
    /// </summary>
    /// <param name="uniqueToken">The unique token.</param>
    /// <returns></returns>
    SessionWithSidValidResponse ValidateUniquetoken(string uniqueToken);

    /// <summary>
    /// Gets the unique authentication token.
    /// </summary>
    /// <param name="user">The user.</param>
    /// <returns></returns>
    TokenResponse GetUniqueAuthToken(User user);
}
