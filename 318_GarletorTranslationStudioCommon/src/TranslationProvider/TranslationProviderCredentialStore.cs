using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.Common.TranslationProvider
{
    /// <summary>
    /// Keeps the credentials translation providers sign in with, by the provider's address. Those
    /// given to be kept are written, protected for the current user, to a file in the user's
    /// application data folder, and read again by <see cref="LoadStoredCredentials"/>.
    /// </summary>
    public class TranslationProviderCredentialStore : ITranslationProviderCredentialStore
    {
        private readonly Dictionary<Uri, TranslationProviderCredential> _credentials = new Dictionary<Uri, TranslationProviderCredential>();
        private readonly string _filePath;

        public TranslationProviderCredentialStore()
            : this(Path.Combine(VersionedPaths.UserAppDataPath, "TranslationProviderCredentialStore.bin"))
        {
        }

        public TranslationProviderCredentialStore(string filePath)
        {
            _filePath = filePath;
        }

        public TranslationProviderCredential GetCredential(Uri uri)
        {
            lock (_credentials)
            {
                return _credentials.TryGetValue(uri, out var credential) ? credential : null;
            }
        }

        public void AddCredential(Uri uri, TranslationProviderCredential credential)
        {
            bool persisted;
            lock (_credentials)
            {
                persisted = _credentials.TryGetValue(uri, out var previous) && previous.Persist;
                _credentials[uri] = credential;
            }

            // The file changes only when a kept credential comes or goes.
            if (credential.Persist || persisted)
            {
                SaveStoredCredentials();
            }
        }

        /// <summary>
        /// Reads the kept credentials from the file; a file that can't be read is left out, as
        /// when another user protected it.
        /// </summary>
        public void LoadStoredCredentials()
        {
            if (!File.Exists(_filePath))
            {
                return;
            }

            XDocument document;
            try
            {
                var bytes = ProtectedData.Unprotect(File.ReadAllBytes(_filePath), null, DataProtectionScope.CurrentUser);
                document = XDocument.Parse(Encoding.UTF8.GetString(bytes));
            }
            catch (Exception e) when (e is CryptographicException || e is System.Xml.XmlException || e is IOException)
            {
                return;
            }

            lock (_credentials)
            {
                foreach (var element in document.Root.Elements("Credential"))
                {
                    _credentials[new Uri((string)element.Attribute("Uri"))] = new TranslationProviderCredential((string)element.Attribute("Value"), true);
                }
            }
        }

        private void SaveStoredCredentials()
        {
            XDocument document;
            lock (_credentials)
            {
                document = new XDocument(new XElement("Credentials",
                    _credentials.Where(c => c.Value.Persist).Select(c =>
                        new XElement("Credential", new XAttribute("Uri", c.Key.AbsoluteUri), new XAttribute("Value", c.Value.Credential ?? string.Empty)))));
            }

            var bytes = ProtectedData.Protect(Encoding.UTF8.GetBytes(document.ToString()), null, DataProtectionScope.CurrentUser);
            File.WriteAllBytes(_filePath, bytes);
        }
    }
}
