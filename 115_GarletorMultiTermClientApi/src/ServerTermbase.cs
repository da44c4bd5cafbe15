using System;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Client.Connectors;
using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// A termbase on a terminology server, opened through the connector for the server's generation with the user's
    /// credentials: the user signs in to the server and connects to the termbase by its physical name.
    /// </summary>
    public class ServerTermbase : Termbase
    {
        private readonly UserCredentials _credentials;

        public ServerTermbase(string serverAddress, string physicalName, UserCredentials credentials) : base(physicalName, serverAddress)
        {
            _credentials = credentials;
        }

        protected override void Open()
        {
            Connector = ServerConnectorFactory.GetServerConnector(IdentityInfoCache.Default, Location, _credentials, true);
            string userCookie;
            int userId;
            int privilege = Connector.ServerLogIn(Location, _credentials.UserName, false, Guid.NewGuid().ToString(), Environment.MachineName,
                AppDomain.CurrentDomain.FriendlyName, _credentials.UserType == UserManagerTokenType.Windows, out userCookie, out userId);
            UserCookie = userCookie;
            string databaseName;
            Connector.ServerConnect(userCookie, PhysicalName, out userId, out databaseName);
            UserId = userId;
            Privilege = privilege == (int)ServerPrivilege.AdminUser ? RepositoryPrivilege.MultiTermAdministrator : (RepositoryPrivilege)privilege;
            Cookie = TermbaseCookieGeneration.GetTermbaseCookie(databaseName ?? PhysicalName, userCookie, (ServerPrivilege)privilege);
        }
    }
}
