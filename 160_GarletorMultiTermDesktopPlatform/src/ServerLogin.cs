using System;
using System.Security.Principal;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// Signing in to terminology servers as the program's screens do it: the Windows user's name, and
    /// telling the user why a server could not be reached.
    /// </summary>
    public static class ServerLogin
    {
        /// <summary>
        /// DOMAIN\name of the Windows user the program runs as.
        /// </summary>
        public static string GetCurrentWindowsUserName()
        {
            WindowsIdentity identity = null;
            try
            {
                identity = WindowsIdentity.GetCurrent();
            }
            catch (PlatformNotSupportedException)
            {
            }

            return identity != null ? identity.Name : Environment.UserDomainName + "\\" + Environment.UserName;
        }

        /// <summary>
        /// Tells the user that the server could not be reached (or refused the user), with the reason.
        /// </summary>
        public static void ShowConnectionException(Exception exception, Uri server, string userName)
        {
            string serverName = server != null ? server.AbsoluteUri : string.Empty;
            GlobalServices.MessageService.ShowError(StudioPlatform.Studio.DefaultOwnerWindow, exception,
                string.Format(StringResources.ServerConnectionWorker_ServerConnectionError, serverName, userName));
        }
    }
}
