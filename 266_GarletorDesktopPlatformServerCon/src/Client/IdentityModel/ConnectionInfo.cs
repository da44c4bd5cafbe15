using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// One server of the identity cache: the credentials kept for it and the state the calls to it
    /// left.
    /// </summary>
    public class ConnectionInfo
    {
        public UserCredentials Credentials { get; set; }

        public ConnectionState ConnectionStatus { get; set; }

        public CredentialState AuthenticationStatus { get; set; }

        /// <summary>
        /// What the last failed call to the server threw; null after a call that reached it.
        /// </summary>
        public Exception LastError { get; set; }
    }
}
