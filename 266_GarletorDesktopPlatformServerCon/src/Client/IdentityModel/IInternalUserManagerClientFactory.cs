/*
 * Contract for building internal user-manager clients from a cached identity, a base address, or
 * an address plus credentials, each with a server version identifier. It also reports the server's
 * user-manager version.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    internal interface IInternalUserManagerClientFactory
    {
        IInternalUserManagerClient Create(IdentityInfoCache identityCache, IServerVersionIdentifier serverVersionIdentifier);
        IInternalUserManagerClient Create(string baseAddress, IServerVersionIdentifier serverVersionIdentifier);
        IInternalUserManagerClient Create(string baseAddress, UserCredentials credentials, IServerVersionIdentifier serverVersionIdentifier);
        InternalUserManagerClientFactory.UserManagerVersion GetUserManagerVersion(string baseAddress, UserCredentials credentials, IServerVersionIdentifier serverVersionIdentifier);
    }
}
