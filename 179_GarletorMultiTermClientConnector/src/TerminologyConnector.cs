using System;
using System.Collections.Generic;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Core.Contracts;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// One connection to a terminology server: the service connector made for the server and the user signed in to it,
    /// the session's state (cookie, privilege, the user's id in each connected termbase), and the proxies that group
    /// the server's calls by area. Sign-in goes through <see cref="Server"/>.
    /// </summary>
    public class TerminologyConnector : ITerminologyConnector
    {
        private ITerminologyConnectionProvider _connectionProvider;

        public TerminologyConnector()
        {
            Privilege = ServerPrivilege.LoggedOut;
            UserTermbaseIds = new Dictionary<string, int>();
            Security = new SecurityProxy(this);
            Server = new ServerProxy(this);
            UserManagement = new UserManagementProxy(this);
            Catalog = new CatalogProxy(this);
            Search = new SearchProxy(this);
            Jobs = new JobsProxy(this);
            Termbase = new TermbaseProxy(this);
            SearchAccess = new SearchAccess(Search, Termbase);
        }

        public SecurityProxy Security { get; }

        public ServerProxy Server { get; }

        public UserManagementProxy UserManagement { get; }

        public CatalogProxy Catalog { get; }

        public SearchProxy Search { get; }

        public JobsProxy Jobs { get; }

        public TermbaseProxy Termbase { get; }

        public SearchAccess SearchAccess { get; }

        /// <exception cref="InvalidOperationException">No server was signed in to.</exception>
        internal ITerminologyConnectionProvider ConnectionProvider
        {
            get
            {
                if (_connectionProvider == null)
                {
                    throw new InvalidOperationException("The connector is not connected to a terminology server.");
                }
                return _connectionProvider;
            }
        }

        internal string Cookie { get; set; }

        internal ServerPrivilege Privilege { get; set; }

        internal bool IsLocal { get; set; }

        internal bool FromOnline { get; set; }

        internal string ServerUrl { get; set; }

        internal int ConnectedUserID { get; set; }

        internal string ConnectedUserName { get; set; }

        /// <summary>
        /// The user's id in each connected termbase, by physical database name.
        /// </summary>
        internal Dictionary<string, int> UserTermbaseIds { get; set; }

        public string GetTermbaseCookie(string physicalDBName)
        {
            return TermbaseCookieGeneration.GetTermbaseCookie(physicalDBName, Cookie, Privilege);
        }

        internal void SetAuthenticationForConnectionProvider(string baseAddress, bool isWindowsUser, string userName, string password, PersistOption credentialsPersistOption)
        {
            var credentials = new UserCredentials(userName, password, isWindowsUser ? UserManagerTokenType.Windows : UserManagerTokenType.CustomUser);
            SetAuthenticationForConnectionProvider(baseAddress, credentials, credentialsPersistOption);
        }

        /// <summary>
        /// Remembers the credentials for the server in the identity cache and makes the connector for the server's
        /// version.
        /// </summary>
        internal void SetAuthenticationForConnectionProvider(string baseAddress, UserCredentials userCredentials, PersistOption credentialsPersistOption)
        {
            InvalidateConnectionProvider();
            IdentityInfoCache.Default.Add(baseAddress, baseAddress, userCredentials, credentialsPersistOption == PersistOption.PERSIST);
            _connectionProvider = ServerConnectorFactory.GetServerConnector(IdentityInfoCache.Default, baseAddress, userCredentials, true);
        }

        internal void InvalidateConnectionProvider()
        {
            if (_connectionProvider != null)
            {
                _connectionProvider.Dispose();
                _connectionProvider = null;
            }
        }

        public void Dispose()
        {
            InvalidateConnectionProvider();
        }
    }
}
