using Garletor.LanguageCloud.Contracts.Permissions;


namespace Garletor.LanguageCloud.Contracts.Resource;
/// <summary>
/// Proxy for calls to the remote access grant services.
/// </summary>
public interface IRemoteAccessGrantService
{
    /// <summary>
    /// Grants the access.
    /// </summary>
    /// <param name="accessGrantRequest">The access grant request.</param>
    /// <returns></returns>
    AccessGrantResponse GrantAccess(AccessGrantRequest accessGrantRequest);
}
