using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The credentials of an application without servers: a server log-on is cancelled, and
    /// passwords of local translation memories are kept in memory for as long as the program runs.
    /// </summary>
    public class LocalCredentialProvider : ICredentialProvider
    {
        private readonly Dictionary<string, string> _passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Credential GetCredential(IRemoteServer server)
        {
            throw new LogonCanceledException();
        }

        public Credential GetCredential(ITranslationMemoryServer server)
        {
            throw new LogonCanceledException();
        }

        public Credential GetCredential(ITermbaseServer server)
        {
            throw new LogonCanceledException();
        }

        public void SetCredential(ITermbaseServer server, Credential credentials)
        {
        }

        public void ResetCredential(IRemoteServer server)
        {
        }

        public void ResetCredential(ITranslationMemoryServer server)
        {
        }

        public void ResetCredential(ITermbaseServer server)
        {
        }

        public string GetTranslationMemoryUserId()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// The password kept for the translation memory; empty when none is kept.
        /// </summary>
        public string GetLocalTranslationMemoryPassword(string tmFilePath)
        {
            return GetCachedLocalTranslationMemoryPassword(tmFilePath) ?? string.Empty;
        }

        public string GetCachedLocalTranslationMemoryPassword(string tmFilePath)
        {
            string password;
            return _passwords.TryGetValue(tmFilePath, out password) ? password : null;
        }

        public void SetCachedLocalTranslationMemoryPassword(string tmFilePath, string password, bool rememberPassword)
        {
            _passwords[tmFilePath] = password;
        }

        public void ResetLocalTranslationMemoryPassword(string tmFilePath)
        {
            _passwords.Remove(tmFilePath);
        }
    }
}
