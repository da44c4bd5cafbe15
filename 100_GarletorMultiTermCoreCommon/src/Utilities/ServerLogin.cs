using System;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Core.Common.Utilities
{
    /// <summary>
    /// Signs a connector in to a terminology server with the credentials kept for it.
    /// </summary>
    public static class ServerLogin
    {
        /// <summary>
        /// Signs a server connector in again to its server; false for a local connector.
        /// </summary>
        public static bool LogIn(ref ITermbaseConnector connector)
        {
            if (connector == null || !connector.Remote || connector.ServerInfo.BusinessServerConnection == null)
            {
                return false;
            }
            return LogIn(ref connector, connector.ServerInfo.BusinessServerConnection);
        }

        /// <summary>
        /// False when no credentials are kept for the server. A connector already signed in to another server is
        /// replaced by a new one; the engine refusing the user or not being there comes back as its exception.
        /// </summary>
        public static bool LogIn(ref ITermbaseConnector connector, Uri serverConnection)
        {
            var serverInfo = new ServerInfo { BusinessServerConnection = serverConnection };
            if (!serverInfo.EstablishCredentials(true))
            {
                return false;
            }
            if (connector.IsConnected(serverInfo))
            {
                return true;
            }
            if (connector.Remote)
            {
                connector.Disconnect();
                connector = new TermbaseConnector();
            }
            connector.ServerInfo = serverInfo;
            connector.Init();
            return true;
        }
    }
}
