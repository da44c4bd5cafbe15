using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// The servers the user connects to, by key (the server's address), with the credentials kept for
    /// each and the state of its connection. Keys that are addresses are matched whatever their
    /// trailing slash.
    /// </summary>
    public interface IIdentityInfoCache
    {
        IList<string> IdentityKeys { get; }

        List<Uri> GetServers();

        bool ContainsKey(string key);

        Uri GetBaseAddress(string key);

        /// <summary>
        /// Null when the server is unknown or has no credentials.
        /// </summary>
        UserCredentials GetUserCredentials(string key);

        UserCredentials GetUserCredentials(Uri server);

        /// <summary>
        /// Adds the server, or replaces its credentials; <paramref name="persist"/> keeps the
        /// credentials for the next session (the server is kept either way).
        /// </summary>
        void SetCredentials(string key, UserCredentials credentials, bool persist);

        bool AreUserCredentialsPersisted(Uri server);

        bool IsUserCredentialPersisted(string key);

        /// <exception cref="KeyNotFoundException">The server is unknown.</exception>
        ConnectionInfo GetConnectionInfo(string key);

        /// <summary>
        /// Forgets the server's credentials and keeps the server.
        /// </summary>
        void RemoveUserCredentials(string key);

        void ClearAllUserCredentials();

        /// <summary>
        /// Forgets the server.
        /// </summary>
        void RemoveIdentity(string key);

        /// <summary>
        /// Records that a call to the server went through with its credentials.
        /// </summary>
        void SetIdentityInfoCommunicationStatus(string baseAddress);

        /// <summary>
        /// Records that a call to the server failed.
        /// </summary>
        void SetIdentityInfoConnectionError(string baseAddress, Exception error);
    }
}
