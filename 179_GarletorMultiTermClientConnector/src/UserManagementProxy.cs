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
    }
}
