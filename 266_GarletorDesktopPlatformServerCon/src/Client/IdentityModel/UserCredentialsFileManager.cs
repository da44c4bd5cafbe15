/*
 * Keeps per-server login data as AES-encrypted XML files in two app-data folders, one for ordinary
 * credentials and one for SAML single-sign-on tokens. Each file is named after the server's host.
 * Public methods turn the key URI into that host name and look in both folders. A file in the main
 * folder must exist for a server to be known. For SSO users that file holds only the address, and
 * the SSO folder holds the tokens. Reads decrypt and parse the XML into UserCredentials keyed by
 * the stored address, and each write replaces the whole file. File access goes through injected
 * wrappers, which the parameterless constructor fills with the real implementations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Security;
using Garletor.Versioning;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    public class UserCredentialsFileManager : IUserCredentialFileManager
    {
        /// <summary>
        /// Every element and attribute is read and written in this namespace. If it changes,
        /// existing files no longer match: GetAttribute finds no address, and ValidateKey then
        /// throws.
        /// </summary>
        private const string NamespaceString = "http://garletor.com/identity/2010";
        private const string CacheFolderName = "GarletorIdentityCredentials";
        private const string SsoCacheFolderName = "SsoIdentityCredentials";  

        private readonly IPath _path;
        private readonly IFile _file;
        private readonly IDirectory _directory;

        public UserCredentialsFileManager()
            : this(new PathWrapper(), new FileWrapper(), new DirectoryWrapper())
        {
        }

        public UserCredentialsFileManager(IPath path, IFile file, IDirectory directory)
        {
            _path = path;
            _file = file;
            _directory = directory;
        }

        /// <summary>
        /// Merges the two folders, and main-folder entries drive the result. For example, if the
        /// main folder maps a server to null (an SSO write leaves no credentials there) and the SSO
        /// folder has tokens for the same key, the tokens replace the null. SSO entries with no
        /// main-folder key are dropped.
        /// </summary>
        public Dictionary<string, UserCredentials> ReadAllCredentials()
        {
            var credentials = GetCredentialsFromFolder(CacheFolderName, false);
            var ssoCredentialsCollection = GetCredentialsFromFolder(SsoCacheFolderName, true);

            foreach (var ssoCredentials in ssoCredentialsCollection)
            {
                // When no key matches, FirstOrDefault returns a default pair whose key is null, so
                // the IsNullOrEmpty check below skips it.
                var existingKey = credentials.FirstOrDefault(s => string.Equals(s.Key, ssoCredentials.Key));

                if (!string.IsNullOrEmpty(existingKey.Key) && existingKey.Value == null)
                {
                    credentials[existingKey.Key] = ssoCredentials.Value;
                }
            }

            return credentials;
        }
        

        public UserCredentials ReadCredentials(string key)
        {
            // new Uri throws on a key that is not an absolute URI. Only the host is kept, so keys
            // that differ only in scheme, port or path share one file.
            var serverName = new Uri(key).DnsSafeHost;
            var cachePath = GetPath(CacheFolderName);
            var path = cachePath + serverName;
            var ssoPath = GetPath(SsoCacheFolderName) + serverName;

            // Without the main-folder file, the server counts as unknown even when an SSO file
            // exists.
            if (!_directory.Exists(cachePath) || !_file.Exists(path))
            {
                return null;
            }

            var credentials = ReadCredentialsFromDisk(path, false);

            if (!_file.Exists(ssoPath))
            {
                return credentials.Value;
            }

            // When an SSO file exists it takes precedence, and the main file has been decrypted
            // only to confirm it is readable.
            var ssoCredentials = ReadCredentialsFromDisk(ssoPath, true);
            return ssoCredentials.Value;
        }

        public void WriteCredentials(string key, UserCredentials credentials, PersistOption persistOption)
        {
            // Null credentials count as non-SSO. The main file then gets only the address, and any
            // SSO file is removed.
            var isSsoCredentials = credentials?.UserType == UserManagerTokenType.Saml2User;

            var path = CreateCredentialsFolder(CacheFolderName);
            // SSO users are written to the main folder with PersistOption.None, so that file holds
            // just the address element. The tokens go to the SSO folder with the caller's option.
            WriteCredentialsToDisk(path, key, credentials, isSsoCredentials ? PersistOption.None : persistOption, false);

            if (isSsoCredentials)
            {
                var ssoPath = CreateCredentialsFolder(SsoCacheFolderName);
                WriteCredentialsToDisk(ssoPath, key, credentials, persistOption, true);
            }
            else
            {
                var serverName = new Uri(key).DnsSafeHost;
                var ssoPath = GetPath(SsoCacheFolderName) + serverName;
                // Switching a server to a non-SSO user deletes its old token file, so
                // ReadCredentials stops preferring it.
                RemoveCredentialsFromDisk(ssoPath);
            }
        }

        public void DeleteCredentials(string key)
        {
            var serverName = new Uri(key).DnsSafeHost;
            var path = GetPath(CacheFolderName) + serverName;
            var ssoPath = GetPath(SsoCacheFolderName) + serverName;

            // Each delete is skipped when the file is absent, so deleting an unknown server does
            // nothing.
            RemoveCredentialsFromDisk(path);
            RemoveCredentialsFromDisk(ssoPath);
        }

        public void DeleteAllCredentials()
        {
            // Both folders are deleted recursively, including any files in them that were not
            // written here.
            RemoveCredentialsFolder(CacheFolderName);
            RemoveCredentialsFolder(SsoCacheFolderName);
        }

        public bool IsKeyPersisted(string key)
        {
            var serverName = new Uri(key).DnsSafeHost;
            // Only checks that the main file exists. That file may hold no credentials, for
            // example when it was written with PersistOption.None.
            return _file.Exists(GetPath(CacheFolderName) + serverName);
        }

        public bool AreCredentialsPersisted(string key)
        {
            var serverName = new Uri(key).DnsSafeHost;
            // True when either file contains a UserType element. The writer emits one only under
            // ServerAndUserCredentials.
            return AreCredentialsPersistedInOnDisk(GetPath(CacheFolderName) + serverName) ||
                   AreCredentialsPersistedInOnDisk(GetPath(SsoCacheFolderName) + serverName);
        }

        private Dictionary<string, UserCredentials> GetCredentialsFromFolder(string folder, bool isSso)
        {
            var userIdentities = new Dictionary<string, UserCredentials>();
            var path = GetPath(folder);
            if (!_directory.Exists(path))
            {
                return userIdentities;
            }
            // Every file in the folder is decrypted and parsed, so a file in another format makes
            // the whole read throw.
            var files = _directory.GetFiles(path, "*");
            foreach (var file in files)
            {
                var credentials = ReadCredentialsFromDisk(file, isSso);
                // Add throws ArgumentException if two files yield the same address key.
                userIdentities.Add(credentials.Key, credentials.Value);
            }
            return userIdentities;
        }

        private KeyValuePair<string, UserCredentials> ReadCredentialsFromDisk(string filepath, bool isSso)
        {
            // These defaults survive whenever an element is absent from the file.
            var userType = UserManagerTokenType.CustomUser;
            UserCredentials userCredentials = null;
            var hasUserType = false;
            var userName = string.Empty;
            var password = string.Empty;
            var hostName = string.Empty;

            var accessToken = string.Empty;
            var samlToken = string.Empty;
            // The writer omits Expiration once it has passed, so such files read back with the
            // time of reading as their expiry.
            var expirationDate = DateTime.UtcNow;

            using (var stream = _file.Open(filepath, FileMode.Open, FileAccess.Read))
            {
                using (var aes = Aes.Create())
                {
                    using (var cs = new CryptoStream(stream.Content, aes.CreateDecryptor(AesInfo.Key, AesInfo.IV),
                        CryptoStreamMode.Read))
                    {
                        using (var reader = new XmlTextReader(cs) { XmlResolver = null })
                        {
                            // Each ReadElementContentAsString moves the reader onto the next
                            // element, and the checks below run in the same order the writer emits
                            // elements. That order lets consecutive elements be consumed in one
                            // iteration. If the order is changed on either side, the next Read()
                            // can step into an element's text and miss it.
                            while (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    if (reader.IsStartElement("Identity", NamespaceString))
                                    {
                                        // The address attribute holds the full key URI, not the
                                        // host name used for the file name.
                                        hostName = reader.GetAttribute("address", NamespaceString);
                                    }
                                    else if (reader.IsStartElement("UserType", NamespaceString))
                                    {
                                        hasUserType = true;
                                        var utString = reader.ReadElementContentAsString();
                                        // Parsing ignores case, and a name that matches no member
                                        // throws ArgumentException.
                                        userType = (UserManagerTokenType)Enum.Parse(typeof(UserManagerTokenType), utString, true);
                                    }

                                    if (reader.IsStartElement("UserName", NamespaceString)) userName = reader.ReadElementContentAsString();

                                    if (isSso)
                                    {
                                        if (reader.IsStartElement("AuthToken", NamespaceString))
                                            accessToken = reader.ReadElementContentAsString();

                                        if (reader.IsStartElement("SamlToken", NamespaceString))
                                            samlToken = reader.ReadElementContentAsString();

                                        if (reader.IsStartElement("Expiration", NamespaceString))
                                            expirationDate = Convert.ToDateTime(reader.ReadElementContentAsString());
                                    }
                                    else if (reader.IsStartElement("Password", NamespaceString))
                                    {
                                        password = reader.ReadElementContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A missing address makes ValidateKey throw, so an unreadable file aborts the read
            // rather than being skipped.
            hostName = ValidateKey(hostName);

            // A file without a UserType element, as written under PersistOption.None, maps its key
            // to null credentials.
            if (hasUserType)
            {
                userCredentials = !isSso
                    ? new UserCredentials
                    {
                        UserType = userType,
                        Password = password
                    }
                    : new UserCredentials
                    {
                        UserType = userType,
                        AuthToken = accessToken,
                        SamlToken = samlToken,
                        ExpirationDate = expirationDate
                    };

                // An absent user name leaves the UserName property at its default.
                if (!string.IsNullOrEmpty(userName)) userCredentials.UserName = userName;
            }

            return new KeyValuePair<string, UserCredentials>(hostName, userCredentials);
        }


        private void WriteCredentialsToDisk(string filepath, string key, UserCredentials credentials, PersistOption persistOption, bool isSso)
        {
            var serverName = new Uri(key).DnsSafeHost;
            // File.Create overwrites any existing file for the same host.
            using (var fileStream = _file.Create(_path.Combine(filepath, serverName)))
            {
                using (var aes = Aes.Create())
                {
                    using (var cs = new CryptoStream(fileStream.Content, aes.CreateEncryptor(AesInfo.Key, AesInfo.IV),
                        CryptoStreamMode.Write))
                    {
                        using (var writer = XmlWriter.Create(cs))
                        {
                            writer.WriteStartDocument();

                            writer.WriteStartElement("t", "Identity", NamespaceString);
                            // The full key is stored here so that reads can recover it, because
                            // the file name keeps only the host.
                            writer.WriteAttributeString("address", NamespaceString, key);

                            // The Credentials element is written only under
                            // ServerAndUserCredentials. Under any other option the file records
                            // only that the server is known.
                            if (credentials != null && persistOption == PersistOption.ServerAndUserCredentials)
                            {
                                writer.WriteStartElement("t", "Credentials", NamespaceString);
                                writer.WriteElementString("UserType", NamespaceString, credentials.UserType.ToString());
                                if (!string.IsNullOrEmpty(credentials.UserName))
                                    writer.WriteElementString("UserName", NamespaceString, credentials.UserName);

                                if (isSso)
                                {
                                    if (!string.IsNullOrEmpty(credentials.AuthToken))
                                        writer.WriteElementString("AuthToken", NamespaceString, credentials.AuthToken);

                                    if (!string.IsNullOrEmpty(credentials.SamlToken))
                                        writer.WriteElementString("SamlToken", NamespaceString, credentials.SamlToken);

                                    // Written only while still in the future. It is formatted in
                                    // the current culture, and the reader parses it back with
                                    // Convert.ToDateTime, which also uses the current culture.
                                    if (credentials.ExpirationDate > DateTime.UtcNow)
                                        writer.WriteElementString("Expiration", NamespaceString, credentials.ExpirationDate.ToString(CultureInfo.CurrentCulture));
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(credentials.Password))
                                        writer.WriteElementString("Password", NamespaceString, credentials.Password);
                                }

                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                        // Writes the last padded AES block once the XML writer has flushed its
                        // content into the crypto stream.
                        cs.FlushFinalBlock();
                    }
                }
            }
        }

        private void RemoveCredentialsFromDisk(string filepath)
        {
            if (_file.Exists(filepath))
            {
                _file.Delete(filepath);
            }
        }

        private bool AreCredentialsPersistedInOnDisk(string filepath)
        {
            // A missing file means nothing is persisted and skips decryption.
            if (!_file.Exists(filepath))
                return false;

            var userTypeFound = false;

            using (var stream = _file.Open(filepath, FileMode.Open, FileAccess.Read))
            {
                using (var aes = Aes.Create())
                {
                    using (var cs = new CryptoStream(stream.Content, aes.CreateDecryptor(AesInfo.Key, AesInfo.IV),
                        CryptoStreamMode.Read))
                    {
                        using (var reader = new XmlTextReader(cs) { XmlResolver = null })
                        {
                            while (reader.Read())
                            {
                                switch (reader.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        if (reader.IsStartElement("UserType", NamespaceString)) userTypeFound = true;
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            return userTypeFound;
        }

        /// <summary>
        /// Appends a trailing slash so both spellings of an address produce one key. For example,
        /// "x" becomes "x/", and "x/" stays as it is. Null or empty input throws.
        /// </summary>
        private string ValidateKey(string key)
        {
            if (String.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }

            if (!key.EndsWith("/", StringComparison.Ordinal))
            {
                key = key + "/";
            }

            return key;
        }

        private string CreateCredentialsFolder(string folder)
        {
            var path = GetPath(folder);

            if (!_directory.Exists(path))
            {
                _directory.CreateDirectory(path);
            }

            return path;
        }

        private void RemoveCredentialsFolder(string folder)
        {
            var path = GetPath(folder);
            if (_directory.Exists(path))
            {
                // The delete is recursive, so the folder and all its files are removed together.
                _directory.Delete(path, true);
            }
        }

        /// <summary>
        /// The returned path ends with a backslash, which lets callers append the host name
        /// directly.
        /// </summary>
        private static string GetPath(string cacheFolder)
        {
            //Notes: Endided omitted on purpose. should not be changed this value
            return string.Format(CultureInfo.InvariantCulture, @"{0}\Platform\Identity\TelvoDex.exe\{1}\", VersionedPaths.CompanyAppDataPath, cacheFolder);
        }
    }
}
