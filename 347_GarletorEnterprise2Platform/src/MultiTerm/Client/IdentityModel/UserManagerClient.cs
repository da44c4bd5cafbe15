using System;
using System.ServiceModel;

namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// Stand-in for the client of a terminology server's user manager service. No terminology server
    /// is part of this program, so every call fails as against a server that cannot be reached.
    /// </summary>
    public class UserManagerClient : IDisposable
    {
        private readonly string _baseAddress;

        public UserManagerClient(string baseAddress)
        {
            _baseAddress = baseAddress;
        }

        public bool IsUserNameInUse(string userName)
        {
            throw NoServer();
        }

        /// <summary>
        /// The ways of signing in the server offers.
        /// </summary>
        public IdentityProviderInfo[] GetIdentityProviders()
        {
            throw NoServer();
        }

        /// <summary>
        /// A new token for credentials whose token ran out.
        /// </summary>
        public void RefreshToken(UserCredentials credentials)
        {
            throw NoServer();
        }

        private EndpointNotFoundException NoServer()
        {
            return new EndpointNotFoundException("There was no endpoint listening at " + _baseAddress + ".");
        }

        public void Dispose()
        {
        }
    }
}
