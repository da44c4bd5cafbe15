/*
 * Keeps the servers of this process in memory, keyed by their normalized form, and writes each
 * change of credentials or removal through to the credential repository. The map is filled from
 * the repository once, in the constructor. Each entry holds the server's base address and a
 * ConnectionInfo whose statuses are updated by SetCredentials, RemoveUserCredentials and the two
 * status methods. Every read or write of the map locks on the dictionary itself. Repository calls
 * are made after that lock is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using GARLETOR.ApiClientSDK.GS.Exceptions;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Logging;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Security;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// The servers the user connects to in this process, read from and written back to the credential
    /// repository: each server's address, its credentials and the state of its connection.
    /// </summary>
    public class IdentityInfoCache : IIdentityInfoCache
    {
        /// <summary>
        /// Guards only the lazy creation of Default. It is separate from the per-instance lock on
        /// _entries.
        /// </summary>
        private static readonly object DefaultLock = new object();
        private static IdentityInfoCache _default;

        private readonly IUserCredentialRepository _repository;
        /// <summary>
        /// Maps each normalized key to its entry. OrdinalIgnoreCase makes keys that differ only in
        /// letter case share one entry. The dictionary is also the lock object for every access to
        /// the cache.
        /// </summary>
        private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads the servers the repository keeps.
        /// </summary>
        public IdentityInfoCache(IUserCredentialRepository repository)
        {
            _repository = repository;
            // Keys read from the repository are normalized before insertion. Two stored keys that
            // normalize to the same value collapse into one entry, and the one read later wins.
            foreach (var server in repository.GetAllCredentials())
            {
                var key = NormalizeKey(server.Key);
                _entries[key] = new Entry(ToUri(key), server.Value);
            }
        }

        /// <summary>
        /// The cache of the process, over the credential repository in the user's application data
        /// (the one the module registers).
        /// </summary>
        public static IdentityInfoCache Default
        {
            get
            {
                lock (DefaultLock)
                {
                    // Built once, on the first read under DefaultLock; every later read returns
                    // the same instance.
                    return _default ?? (_default = new IdentityInfoCache(new UserCredentialRepository(new FileWrapper(), new DirectoryWrapper(),
                        CredentialsEncryption.Provider, LogProvider.GetLoggerFactory().CreateLogger<UserCredentialRepository>())));
                }
            }
        }

        public IList<string> IdentityKeys
        {
            // Returns a copy, so callers can enumerate it while the cache changes.
            // ClearAllUserCredentials relies on this.
            get { lock (_entries) return _entries.Keys.ToList(); }
        }

        public List<Uri> GetServers()
        {
            // Keys that are not absolute URIs have a null base address and are left out. This list
            // can therefore be shorter than IdentityKeys.
            lock (_entries) return _entries.Values.Select(e => e.BaseAddress).Where(a => a != null).ToList();
        }

        public bool ContainsKey(string key)
        {
            lock (_entries) return key != null && _entries.ContainsKey(NormalizeKey(key));
        }

        public Uri GetBaseAddress(string key)
        {
            lock (_entries) return TryGet(key, out var entry) ? entry.BaseAddress : null;
        }

        public UserCredentials GetUserCredentials(string key)
        {
            lock (_entries) return TryGet(key, out var entry) ? entry.ConnectionInfo.Credentials : null;
        }

        public UserCredentials GetUserCredentials(Uri server)
        {
            // AbsoluteUri is normalized again by the string overload, so a Uri and its string form
            // find the same entry.
            return server == null ? null : GetUserCredentials(server.AbsoluteUri);
        }

        public void SetCredentials(string key, UserCredentials credentials, bool persist)
        {
            key = NormalizeKey(key);
            lock (_entries)
            {
                if (_entries.TryGetValue(key, out var entry))
                {
                    // New credentials are not known to work yet.
                    if (!ReferenceEquals(entry.ConnectionInfo.Credentials, credentials))
                    {
                        // The comparison is by reference. Passing the same instance again keeps
                        // the current status. A new instance, even with equal values, resets it to
                        // NotValidated, and null sets it to Unavailable.
                        entry.ConnectionInfo.AuthenticationStatus = credentials == null ? CredentialState.Unavailable : CredentialState.NotValidated;
                    }
                    entry.ConnectionInfo.Credentials = credentials;
                }
                else
                {
                    _entries[key] = new Entry(ToUri(key), credentials);
                }
            }
            // Without persist, the repository is given null. The server is then kept for the next
            // session without its credentials, while this process still holds them in memory.
            _repository.SetCredentials(key, persist ? credentials : null);
        }

        public bool AreUserCredentialsPersisted(Uri server)
        {
            return server != null && IsUserCredentialPersisted(server.AbsoluteUri);
        }

        public bool IsUserCredentialPersisted(string key)
        {
            // Asks the repository, not the cache, so credentials set with persist false read as
            // not persisted.
            return key != null && _repository.AreCredentialsPersisted(NormalizeKey(key));
        }

        public ConnectionInfo GetConnectionInfo(string key)
        {
            lock (_entries)
            {
                if (!TryGet(key, out var entry))
                {
                    throw new KeyNotFoundException(key);
                }
                // Returns the entry's own object, so later status updates show through it, and
                // changes the caller makes to it change the cache.
                return entry.ConnectionInfo;
            }
        }

        public void RemoveUserCredentials(string key)
        {
            key = NormalizeKey(key);
            lock (_entries)
            {
                if (_entries.TryGetValue(key, out var entry))
                {
                    entry.ConnectionInfo.Credentials = null;
                    entry.ConnectionInfo.AuthenticationStatus = CredentialState.Unavailable;
                }
            }
            // The repository is cleared even when the cache has no such server.
            _repository.ClearServerCredentials(key);
        }

        public void ClearAllUserCredentials()
        {
            // Each key is cleared under its own lock, so servers added during the loop keep their
            // credentials.
            foreach (var key in IdentityKeys)
            {
                RemoveUserCredentials(key);
            }
        }

        public void RemoveIdentity(string key)
        {
            key = NormalizeKey(key);
            lock (_entries) _entries.Remove(key);
            // The repository entry is removed whether or not the cache held the server.
            _repository.RemoveServer(key);
        }

        public void SetIdentityInfoCommunicationStatus(string baseAddress)
        {
            lock (_entries)
            {
                // Addresses the cache does not know are ignored, and no entry is created for them.
                if (TryGet(baseAddress, out var entry))
                {
                    entry.ConnectionInfo.ConnectionStatus = ConnectionState.Connected;
                    entry.ConnectionInfo.AuthenticationStatus = CredentialState.Valid;
                    entry.ConnectionInfo.LastError = null;
                }
            }
        }

        public void SetIdentityInfoConnectionError(string baseAddress, Exception error)
        {
            lock (_entries)
            {
                if (TryGet(baseAddress, out var entry))
                {
                    entry.ConnectionInfo.LastError = error;
                    // An ApiClientException with status 401 still counts when it is wrapped inside
                    // other exceptions, because IsRefused walks the whole inner-exception chain.
                    if (IsRefused(error))
                    {
                        // The server answered, and refused the credentials.
                        entry.ConnectionInfo.ConnectionStatus = ConnectionState.Connected;
                        entry.ConnectionInfo.AuthenticationStatus = CredentialState.Invalid;
                    }
                    else
                    {
                        // Any other failure, such as a 403 or a timeout, marks the server
                        // unreachable and leaves the credential status as it was.
                        entry.ConnectionInfo.ConnectionStatus = ConnectionState.ConnectionFailed;
                    }
                }
            }
        }

        private static bool IsRefused(Exception error)
        {
            for (var e = error; e != null; e = e.InnerException)
            {
                if (e is ApiClientException apiException && apiException.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return true;
                }
            }
            return false;
        }

        private bool TryGet(string key, out Entry entry)
        {
            entry = null;
            // A null key returns false before it can reach NormalizeKey.
            return key != null && _entries.TryGetValue(NormalizeKey(key), out entry);
        }

        /// <summary>
        /// An address is keyed by its absolute form with a trailing slash; any other key as it is.
        /// </summary>
        private static string NormalizeKey(string key)
        {
            return Uri.TryCreate(key, UriKind.Absolute, out var uri) ? IdentityHelpers.GetIdentityKey(uri) : key;
        }

        private static Uri ToUri(string key)
        {
            // Relative or malformed keys give null, which GetServers then skips.
            return Uri.TryCreate(key, UriKind.Absolute, out var uri) ? uri : null;
        }

        private class Entry
        {
            public Entry(Uri baseAddress, UserCredentials credentials)
            {
                BaseAddress = baseAddress;
                // This is the starting state for entries from the repository and for servers added
                // by SetCredentials. Both start NotConnected, and credentials start NotValidated,
                // or Unavailable when there are none.
                ConnectionInfo = new ConnectionInfo
                {
                    Credentials = credentials,
                    ConnectionStatus = ConnectionState.NotConnected,
                    AuthenticationStatus = credentials == null ? CredentialState.Unavailable : CredentialState.NotValidated
                };
            }

            public Uri BaseAddress { get; }

            public ConnectionInfo ConnectionInfo { get; }
        }
    }
}
