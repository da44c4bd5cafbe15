using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.ProjectAutomation.FileBased.Internal
{
    /// <summary>
    /// The credentials the translation providers of the automation's tasks sign in with, by the provider's address.
    /// The automation runs without a user to ask and keeps no file of its own: a credential lasts as long as the
    /// process that was given it.
    /// </summary>
    internal class AutomationCredentialStore : ITranslationProviderCredentialStore
    {
        private readonly Dictionary<Uri, TranslationProviderCredential> _credentials = new Dictionary<Uri, TranslationProviderCredential>();

        public TranslationProviderCredential GetCredential(Uri uri)
        {
            lock (_credentials)
            {
                return _credentials.TryGetValue(uri, out var credential) ? credential : null;
            }
        }

        public void AddCredential(Uri uri, TranslationProviderCredential credential)
        {
            lock (_credentials)
            {
                _credentials[uri] = credential;
            }
        }
    }
}
