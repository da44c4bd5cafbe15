/*
 * Connection service with no servers. It never stores credentials, lists no servers, reports that
 * it is not started and that no server is available, and its two logon methods only raise
 * ServerConnectionsChanged and return the default LogonStatus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade.Nulls
{
    public class NullServerConnectionService : IServerConnectionService
    {
        public LogonStatus EnsureUserLoggedOn(Uri server, bool promptUserIfCredentialsNotFound = true)
        {
            // Subscribers get null for both the sender and the event args, so handlers must not
            // dereference them.
            ServerConnectionsChanged?.Invoke(null, null);
            return default(LogonStatus);
        }

        public UserCredentials GetUserCredentials(Uri server, bool promptUserIfCredentialsNotFound)
        {
            // Returns null credentials whatever the prompt flag says.
            return null;
        }

        public void ClearServerUserCredentials(Uri tm)
        {
        }

        public event EventHandler ServerConnectionsChanged;

        /// <summary>
        /// Each read creates a new empty read-only collection.
        /// </summary>
        public ReadOnlyCollection<Uri> Servers => new ReadOnlyCollection<Uri>(new List<Uri>());

        public bool IsServerAvailable(string uri, string originalServerUserName, string serverUserName)
        {
            return false;
        }

        public bool ShowManageServersDialog()
        {
            return false;
        }

        public bool IsStarted => false;

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public LogonStatus EnsureUserLoggedIn(Uri server, string requiredUserName, UserManagerTokenType requiredUserType, bool showErrorIfConnectionFailedPreviously, string errorMessage)
        {
            ServerConnectionsChanged?.Invoke(null, null);
            return default(LogonStatus);
        }
    }
}
