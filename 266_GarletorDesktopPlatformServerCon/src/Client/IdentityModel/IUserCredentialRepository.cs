using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// The servers kept from one session to the next, by key, each with the credentials the user chose
    /// to remember (null when not).
    /// </summary>
    public interface IUserCredentialRepository
    {
        bool AreCredentialsPersisted(string serverId);

        IDictionary<string, UserCredentials> GetAllCredentials();

        UserCredentials GetCredentials(string serverId);

        bool IsServerPersisted(string serverId);

        void RemoveAllCredentials();

        void RemoveServer(string serverId);

        /// <summary>
        /// Forgets the server's credentials and keeps the server.
        /// </summary>
        void ClearServerCredentials(string serverId);

        void SetCredentials(string serverId, UserCredentials credentials);

        void Load();
    }
}
