/*
 * Contract for a credential store keyed by server URI: read one or all entries, write with a
 * persist option, delete entries, and check what is stored.
 */
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    public interface IUserCredentialFileManager
    {
        Dictionary<string, UserCredentials> ReadAllCredentials();
        UserCredentials ReadCredentials(string key);
        void WriteCredentials(string key, UserCredentials credentials, PersistOption persistOption);
        void DeleteCredentials(string key);
        void DeleteAllCredentials();
        bool IsKeyPersisted(string key);
        bool AreCredentialsPersisted(string key);
    }
}
