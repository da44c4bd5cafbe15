/*
 * Builds a studio authentication handler for one set of user credentials and a base address. The
 * returned handler can later take new credentials.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Rest
{
    #pragma warning disable CS1591 // Missing XML comments

    public interface IAuthenticationHandlerFactory
    {
        IStudioRestAuthenticationHandler CreateHandler(UserCredentials userCredentials, string baseAddress);
    }
    #pragma warning restore CS1591 // Missing XML comments
}
