using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// The terminology servers the user signed in to in this process, by the key they were added
    /// under: each server's base address, the credentials and whether they are to be remembered, and
    /// the state of the connection.
    /// </summary>
    public class IdentityInfoCache
    {
        private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);

        public static IdentityInfoCache Default { get; } = new IdentityInfoCache();

        public IEnumerable<string> Keys
        {
            get { lock (_entries) return _entries.Keys.ToList(); }
        }

        public void Add(string key, string baseAddress, UserCredentials credentials, bool persist)
        {
            lock (_entries)
            {
                _entries[key] = new Entry { BaseAddress = baseAddress, Credentials = credentials, Persisted = persist };
            }
        }

        public void Remove(string key)
        {
            lock (_entries) _entries.Remove(key);
        }

        /// <summary>
        /// Null when no server was added under the key.
        /// </summary>
        public string GetBaseAddress(string key)
        {
            lock (_entries) return _entries.TryGetValue(key, out var entry) ? entry.BaseAddress : null;
        }

        public UserCredentials GetUserCredentials(string key)
        {
            lock (_entries) return _entries.TryGetValue(key, out var entry) ? entry.Credentials : null;
        }

        public bool IsUserCredentialPersisted(string key)
        {
            lock (_entries) return _entries.TryGetValue(key, out var entry) && entry.Persisted;
        }

        /// <exception cref="KeyNotFoundException">No server was added under the key.</exception>
        public ConnectionInfo GetConnectionInfo(string key)
        {
            lock (_entries)
            {
                if (!_entries.TryGetValue(key, out var entry))
                {
                    throw new KeyNotFoundException(key);
                }
                return entry.ConnectionInfo;
            }
        }

        private class Entry
        {
            public string BaseAddress;
            public UserCredentials Credentials;
            public bool Persisted;
            public readonly ConnectionInfo ConnectionInfo = new ConnectionInfo();
        }
    }
}
