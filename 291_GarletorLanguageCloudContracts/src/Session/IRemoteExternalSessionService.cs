using Garletor.LanguageCloud.Contracts.Session.To;
using Garletor.LanguageCloud.Contracts.Web.To;


namespace Garletor.LanguageCloud.Contracts.Session;
/// <summary>
/// Proxy for calls to the remote external session services.
/// </summary>
public interface IRemoteExternalSessionService
{
    /// <summary>
    /// Create the specified session identifier.
    /// </summary>
    /// <param name="SID">The Session Id.</param>
    /// <param name="request">The request.</param>
    /// <returns></returns>
    GenericResponse Create(string SID, ExternalSessionCreateRequest request);

    /// <summary>
    /// Get the specified session identifier.
    /// </summary>
    /// <param name="SID">The Session Id.</param>
    /// <param name="request">The request.</param>
    /// <returns></returns>
    SessionTokenResponse Get(string SID, ProviderRequest request);

    /// <summary>
    /// Destroy the specified session identifier.
    /// </summary>
    /// <param name="SID">The Session Id.</param>
    /// <param name="request">The request.</param>
    /// <returns></returns>
    GenericResponse Destroy(string SID, ProviderRequest request);
}
