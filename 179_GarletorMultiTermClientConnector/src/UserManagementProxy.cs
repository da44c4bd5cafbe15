namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// The server's user management area of a connection (users and organizations).
    /// </summary>
    public class UserManagementProxy : TerminologyConnectorProxy
    {
        internal UserManagementProxy(TerminologyConnector parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// The users of the server signed in to, from the server's user manager.
        /// </summary>
        public Garletor.Enterprise2.Platform.Contracts.IdentityModel.User[] GetAllUsers()
        {
            string server = ((ServerConnector)ConnectionProvider).BaseAddress;
            using (var client = new Garletor.Enterprise2.MultiTerm.Client.IdentityModel.UserManagerClient(
                Garletor.Enterprise2.MultiTerm.Client.IdentityModel.IdentityInfoCache.Default, server))
            {
                return client.GetAllUsers();
            }
        }
    }
}
