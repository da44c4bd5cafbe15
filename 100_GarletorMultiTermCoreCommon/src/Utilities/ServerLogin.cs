using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin;
using Garletor.MultiTerm.Desktop.Platform.Services;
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
        /// Signs a connector in to a server, telling the user why when it can't: a server connector to its own server,
        /// a local one to the first server the user has signed in to (whose credentials are kept).
        /// </summary>
        public static bool VerboseLogIn(ref ITermbaseConnector connector)
        {
            Uri server = connector.Remote
                ? connector.ServerInfo.BusinessServerConnection
                : GlobalServices.Context.GetService<IServerConnectionService>().Servers.FirstOrDefault();
            if (server == null)
            {
                GlobalServices.MessageService.ShowInformation(PluginResources.ServerLogin_NoServer);
                return false;
            }
            try
            {
                if (LogIn(ref connector, server))
                {
                    return true;
                }
                GlobalServices.MessageService.ShowInformation(string.Format(PluginResources.ServerLogin_Failed, server.AbsoluteUri));
            }
            catch (Exception exception)
            {
                Desktop.Platform.ServerConnectionPlugin.ServerLogin.ShowConnectionException(exception, server, null);
            }
            return false;
        }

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

        /// <summary>
        /// How many servers the user has signed in to (whose credentials are kept).
        /// </summary>
        public static int GetServerCount()
        {
            return GlobalServices.Context.GetService<IServerConnectionService>().Servers.Count;
        }

        /// <summary>
        /// Asks the user for a server (one signed in to before, or another address) and signs in to it: credentials
        /// kept for it are taken, else the user gives them. Null when the user cancels or gives none.
        /// </summary>
        public static ServerInfo ShowLoginDialog()
        {
            var serverConnectionService = GlobalServices.Context.GetService<IServerConnectionService>();
            Uri server;
            using (var dialog = new ServerLoginDialog(serverConnectionService.Servers))
            {
                if (dialog.ShowDialog(StudioPlatform.Studio.DefaultOwnerWindow) != DialogResult.OK)
                {
                    return null;
                }
                server = dialog.Server;
            }
            if (serverConnectionService.GetUserCredentials(server, true) == null)
            {
                return null;
            }
            var serverInfo = new ServerInfo { BusinessServerConnection = server };
            return serverInfo.EstablishCredentials(true) ? serverInfo : null;
        }

        /// <summary>
        /// Lets the user add, edit and remove servers.
        /// </summary>
        public static void ShowServersDialog()
        {
            GlobalServices.Context.GetService<IServerConnectionService>().ShowManageServersDialog();
        }

        /// <summary>
        /// Tells the user that the server could not be reached (or refused the user), with the reason; with
        /// <paramref name="signInAgain"/> set, also that the sign-in will be asked for again.
        /// </summary>
        public static void ShowConnectionException(Exception exception, Uri server, string userName, bool signInAgain)
        {
            Desktop.Platform.ServerConnectionPlugin.ServerLogin.ShowConnectionException(exception, server, userName);
            if (signInAgain)
            {
                GlobalServices.MessageService.ShowInformation(PluginResources.ServerLogin_SignInAgain);
            }
        }
    }
}
