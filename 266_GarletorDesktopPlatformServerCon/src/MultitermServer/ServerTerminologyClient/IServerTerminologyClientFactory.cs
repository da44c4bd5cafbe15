/*
 * Creates one of two terminology clients. The WCF client is bound at creation to a connection
 * provider, a user cookie, a termbase cookie and a user id. The REST client is bound to a server
 * URI and user credentials.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer;
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerTerminologyClient
{
    #pragma warning disable CS1591 // Missing XML comments

    public interface IServerTerminologyClientFactory
    {
        IWcfServerTerminologyClient GetWcfServerTerminologyClient(ITerminologyConnectionProvider terminologyConnectionProvider, string userCookie, string termbaseCookie, int connectedUserId);
        IRestServerTerminologyClient GetRestServerTerminologyClient(Uri uri, UserCredentials userCredentials);
    }
    #pragma warning restore CS1591 // Missing XML comments
}
