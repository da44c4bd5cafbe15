using System;
using System.ServiceModel.Security;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// The server's session calls: signing in and out, the termbases on the server, and connecting to one of them.
    /// </summary>
    public class ServerProxy : TerminologyConnectorProxy
    {
        internal ServerProxy(TerminologyConnector parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// The version of the server signed in to.
        /// </summary>
        /// <exception cref="InvalidOperationException">No server was signed in to.</exception>
        public EServerVersion GetServerVersion()
        {
            return ((ServerConnector)ConnectionProvider).ServerVersion;
        }

        /// <summary>
        /// The id the server gave the signed-in user.
        /// </summary>
        public int GetConnectedUserId()
        {
            return ConnectedUserID;
        }

        /// <summary>
        /// The XML of one of the server's own (system) objects, such as its default layouts, by name.
        /// </summary>
        public string GetXmlFromResources(string objectName)
        {
            return ConnectionProvider.ServerGetXmlFromResources(Cookie, objectName);
        }

        /// <summary>
        /// Creates a termbase on the server from its definition (the XML the termbase definition wizard makes), in the
        /// server's own place for termbases.
        /// </summary>
        public bool CreateTermbase(string termbaseName, string description, string definition)
        {
            return ConnectionProvider.ServerCreate(Cookie, termbaseName, description, string.Empty, definition);
        }

        /// <summary>
        /// Gives the signed-in user a new password.
        /// </summary>
        public void SetPassword(string oldPassword, string newPassword)
        {
            ConnectionProvider.ServerSetPassword(Cookie, oldPassword, newPassword);
        }

        /// <summary>
        /// Deletes a termbase from the server, and its database too when asked.
        /// </summary>
        public bool DeleteTermbaseEx(string termbaseName, bool deleteDatabase)
        {
            return ConnectionProvider.ServerDeleteEx(Cookie, termbaseName, deleteDatabase);
        }

        /// <summary>
        /// The roles of the server's users, which termbase roles can be given to.
        /// </summary>
        public GroupShareRole[] GetGroupShareRoles()
        {
            return ConnectionProvider.ServerGetGroupShareRoles();
        }

        /// <summary>
        /// How the named users (all when empty) used the server between the dates, per day or in all.
        /// </summary>
        public string GetUsageReport(string userNames, DateTime startDate, DateTime endDate, bool perDay)
        {
            return ConnectionProvider.ServerGetUsageReport(Cookie, userNames, startDate, endDate, perDay, false);
        }

        public ServerPrivilege LogIn(string serverAddress, string userID, string password, bool fromOnline, bool windowsUser, PersistOption credentialsPersistOption)
        {
            SetAuthenticationForConnectionProvider(serverAddress, windowsUser, userID, password, credentialsPersistOption);
            return LogIn(serverAddress, userID, fromOnline, windowsUser);
        }

        public ServerPrivilege LogIn(string serverAddress, UserCredentials userCredentials, bool fromOnline, PersistOption credentialsPersistOption)
        {
            SetAuthenticationForConnectionProvider(serverAddress, userCredentials, credentialsPersistOption);
            return LogIn(serverAddress, userCredentials.UserName, fromOnline, userCredentials.UserType == UserManagerTokenType.Windows);
        }

        /// <exception cref="InvalidCredentialsException">The server refused the user.</exception>
        private ServerPrivilege LogIn(string serverAddress, string userName, bool fromOnline, bool windowsUser)
        {
            string cookie;
            int userId;
            int privilege;
            try
            {
                privilege = ConnectionProvider.ServerLogIn(serverAddress, userName, fromOnline, Guid.NewGuid().ToString(), Environment.MachineName,
                    AppDomain.CurrentDomain.FriendlyName, windowsUser, out cookie, out userId);
            }
            catch (SecurityAccessDeniedException ex)
            {
                InvalidateConnectionProvider();
                throw new InvalidCredentialsException(ex.Message, ex);
            }
            Cookie = cookie;
            ConnectedUserID = userId;
            ConnectedUserName = userName;
            Privilege = (ServerPrivilege)privilege;
            ServerUrl = serverAddress;
            FromOnline = fromOnline;
            IsLocal = false;
            UserTermbaseIds.Clear();
            return Privilege;
        }

        public bool LogOut()
        {
            bool loggedOut = ConnectionProvider.ServerLogOut(Cookie);
            Cookie = null;
            Privilege = ServerPrivilege.LoggedOut;
            UserTermbaseIds.Clear();
            InvalidateConnectionProvider();
            return loggedOut;
        }

        /// <summary>
        /// The termbases the user may use on the server, as the server's termbase list XML.
        /// </summary>
        public string GetTermbases()
        {
            return ConnectionProvider.ServerGetTermbases(Cookie);
        }

        /// <summary>
        /// Connects to a termbase by name and keeps the user's id in it under its physical database name; the cookie
        /// that then addresses the termbase comes back.
        /// </summary>
        public bool ConnectToTermbase(string termbaseName, out string termbaseCookie)
        {
            int userId;
            string physicalDBName;
            bool connected = ConnectionProvider.ServerConnect(Cookie, termbaseName, out userId, out physicalDBName);
            termbaseCookie = null;
            if (connected)
            {
                UserTermbaseIds[physicalDBName] = userId;
                termbaseCookie = GetTermbaseCookie(physicalDBName);
            }
            return connected;
        }

        public void DisconnectFromTermbase(string physicalDBName)
        {
            ConnectionProvider.ServerDisconnect(Cookie, physicalDBName);
            UserTermbaseIds.Remove(physicalDBName);
        }

        public int GetUserTermbaseId(string physicalDBName)
        {
            return UserTermbaseIds[physicalDBName];
        }

        private string GetTermbaseCookie(string physicalDBName)
        {
            return TermbaseCookieGeneration.GetTermbaseCookie(physicalDBName, Cookie, Privilege);
        }
    }
}
