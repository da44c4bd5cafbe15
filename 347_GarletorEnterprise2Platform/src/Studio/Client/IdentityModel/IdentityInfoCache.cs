using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Enterprise2.Studio.Platform.Client.IdentityModel
{
    /// <summary>
    /// The credentials the user signed in with, by server base address, shared by the clients of a process.
    /// </summary>
    public class IdentityInfoCache
    {
        private readonly Dictionary<string, UserCredentials> _credentials = new Dictionary<string, UserCredentials>(StringComparer.OrdinalIgnoreCase);

        public static IdentityInfoCache Default { get; } = new IdentityInfoCache();

        public int Count
        {
            get { lock (_credentials) return _credentials.Count; }
        }

        /// <summary>
        /// The base address signed in to first; null when there is none.
        /// </summary>
        public string DefaultKey
        {
            get { lock (_credentials) return _credentials.Keys.FirstOrDefault(); }
        }

        public void SetCredentials(string baseAddress, UserCredentials credentials)
        {
            lock (_credentials) _credentials[Key(baseAddress)] = credentials;
        }

        /// <summary>
        /// Null when nobody signed in to the server.
        /// </summary>
        public UserCredentials GetUserCredentials(string baseAddress)
        {
            lock (_credentials) return _credentials.TryGetValue(Key(baseAddress), out var credentials) ? credentials : null;
        }

        public bool ContainsKey(string baseAddress)
        {
            lock (_credentials) return _credentials.ContainsKey(Key(baseAddress));
        }

        public void RemoveIdentity(string baseAddress)
        {
            lock (_credentials) _credentials.Remove(Key(baseAddress));
        }

        private static string Key(string baseAddress)
        {
            return (baseAddress ?? string.Empty).TrimEnd('/');
        }
    }
}
