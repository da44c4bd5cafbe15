using System.Globalization;
using Garletor.MultiTerm.Core.Connectors;
using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Client.Api
{
    /// <summary>
    /// A termbase in a file on this machine, opened through the engine's local connector.
    /// </summary>
    public class LocalTermbase : Termbase
    {
        public LocalTermbase(string termbaseFilePath) : base(termbaseFilePath, termbaseFilePath)
        {
        }

        /// <summary>
        /// A local sign-in passes no server, user or client details, and makes its user the
        /// termbase's administrator; the file is added to the connector's termbases and connected.
        /// </summary>
        protected override void Open()
        {
            LegacyInlineConnector connector = new LegacyInlineConnector();
            Connector = connector;
            string userCookie;
            int userId;
            int privilege = connector.ServerLogIn("", "", false, "", "", "", false, out userCookie, out userId);
            UserCookie = userCookie;
            connector.ServerAddTermbaseFromFile(null, null, null, PhysicalName);
            string databaseName;
            connector.ServerConnect(userCookie, PhysicalName, out userId, out databaseName);
            UserId = userId;
            Privilege = RepositoryPrivilege.MultiTermAdministrator;
            // The termbase's cookie at the connector: "file|*|session|+|privilege", marked local.
            Core.Connectors.UserCookie session = Core.Connectors.UserCookie.Parse(userCookie);
            Cookie = PhysicalName + "|*|" + session.Guid + "|+|" + privilege.ToString(CultureInfo.InvariantCulture)
                + (session.ForceLocal ? "|||FL" : string.Empty);
        }
    }
}
