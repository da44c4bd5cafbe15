using System;

namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// The state of the connection to one server, as the calls to it left it.
    /// </summary>
    public class ConnectionInfo
    {
        public ConnectionState ConnectionStatus { get; set; }

        public CredentialState AuthenticationStatus { get; set; }

        /// <summary>
        /// What the last failed call to the server threw; null after a call that reached it.
        /// </summary>
        public Exception LastError { get; set; }
    }
}
