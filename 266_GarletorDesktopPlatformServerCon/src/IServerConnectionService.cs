using System;
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// The servers the user connects to and the credentials kept for them: hands out credentials with a
    /// valid access token, and makes sure the user is signed in to a server.
    /// </summary>
    public interface IServerConnectionService : IService
    {
        /// <summary>
        /// Raised when servers are added or removed, or their credentials change.
        /// </summary>
        event EventHandler ServerConnectionsChanged;

        ReadOnlyCollection<Uri> Servers { get; }

        /// <summary>
        /// The credentials kept for the server, their access token renewed where it ran out; null when
        /// there are none or they could not be renewed (and, when asked, the user gave none).
        /// </summary>
        UserCredentials GetUserCredentials(Uri server, bool promptUserIfCredentialsNotFound);

        LogonStatus EnsureUserLoggedOn(Uri server, bool promptUserIfCredentialsNotFound = true);

        /// <summary>
        /// Makes sure the user is signed in to the server as the given user, with the given kind of
        /// credentials.
        /// </summary>
        LogonStatus EnsureUserLoggedIn(Uri server, string requiredUserName, UserManagerTokenType requiredUserType, bool showErrorIfConnectionFailedPreviously, string errorMessage);

        void ClearServerUserCredentials(Uri tm);

        /// <summary>
        /// True when the user is connected to the server at the address, as the user the project was
        /// published by.
        /// </summary>
        bool IsServerAvailable(string uri, string originalServerUserName, string serverUserName);

        /// <summary>
        /// Lets the user add, edit and remove servers; false where no dialog can be shown.
        /// </summary>
        bool ShowManageServersDialog();
    }
}
