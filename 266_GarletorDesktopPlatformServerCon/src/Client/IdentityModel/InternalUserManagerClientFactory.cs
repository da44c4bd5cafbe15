/*
 * Picks and builds a user manager client for a server, reached through the shared Instance
 * singleton. Each Create overload first resolves the server's user manager version. It returns a
 * UserManager2012Client only when that version is UserManager2012, and throws
 * NotSupportedException otherwise. Versions are cached per base-address string for the life of the
 * factory, so the version identifier is normally asked once per address. On a first lookup that
 * carries credentials, those credentials are also written into the default identity cache.
 */
using System;
using System.Collections.Concurrent;
using Garletor.Enterprise2.Platform.Interop.UserManagerEx._2012;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    internal class InternalUserManagerClientFactory : IInternalUserManagerClientFactory
    {
        public enum UserManagerVersion
        {
            UserManager2011,
            UserManager2012
        }

        /// <summary>
        /// Guards lazy creation of DefaultInstance so that concurrent first reads of Instance all
        /// get the same factory.
        /// </summary>
        private static readonly object InstanceMutex = new object();
        private static IInternalUserManagerClientFactory DefaultInstance;

        /// <summary>
        /// Keyed by the exact base-address string, and entries are never removed, so a server's
        /// version is not checked again after the first lookup.
        /// </summary>
        private readonly ConcurrentDictionary<string, UserManagerVersion> _cachedServerVersions =
            new ConcurrentDictionary<string, UserManagerVersion>();

        private InternalUserManagerClientFactory()
        {
        }

        public static IInternalUserManagerClientFactory Instance
        {
            get
            {
                lock (InstanceMutex)
                {
                    return DefaultInstance ?? (DefaultInstance = new InternalUserManagerClientFactory());
                }
            }
        }

        public IInternalUserManagerClient Create(string baseAddress,
            IServerVersionIdentifier serverVersionIdentifier)
        {
            // Any other version, including UserManager2011, falls through to the exception below.
            if (GetUserManagerVersion(baseAddress, null, serverVersionIdentifier) == UserManagerVersion.UserManager2012)
                return new UserManager2012Client(baseAddress);

            throw new NotSupportedException(StringResources.GSVersionNotSupported);
        }

        public IInternalUserManagerClient Create(string baseAddress, UserCredentials credentials,
            IServerVersionIdentifier serverVersionIdentifier)
        {
            if (GetUserManagerVersion(baseAddress, credentials, serverVersionIdentifier) ==
                UserManagerVersion.UserManager2012)
                return new UserManager2012Client(baseAddress, credentials);

            throw new NotSupportedException(StringResources.GSVersionNotSupported);
        }

        public IInternalUserManagerClient Create(IdentityInfoCache identityCache,
            IServerVersionIdentifier serverVersionIdentifier)
        {
            if (GetUserManagerVersion(identityCache, serverVersionIdentifier) == UserManagerVersion.UserManager2012)
                return new UserManager2012Client(identityCache);

            throw new NotSupportedException(StringResources.GSVersionNotSupported);
        }

        public UserManagerVersion GetUserManagerVersion(string baseAddress, UserCredentials credentials,
            IServerVersionIdentifier serverVersionIdentifier)
        {
            // A cache hit returns without calling the identifier and without storing credentials,
            // so credentials passed on a later call for the same address are not written to the
            // identity cache here.
            if (_cachedServerVersions.TryGetValue(baseAddress, out var version))
            {
                return version;
            }

            version = serverVersionIdentifier.GetServerVersion(baseAddress);

            if (credentials != null)
            {
                // Runs before the version is cached, so if it throws (for example, when Uri cannot
                // parse the base address), nothing is cached.
                SetCacheCredentials(baseAddress, credentials);
            }

            AddVersionToCache(baseAddress, version);

            return version;
        }

        private UserManagerVersion GetUserManagerVersion(IdentityInfoCache identityCache,
            IServerVersionIdentifier serverVersionIdentifier)
        {
            // The address comes from the cache's default key, and its string form becomes the key
            // for the version cache.
            var baseAddress = identityCache.GetBaseAddress(identityCache.DefaultKey).ToString();

            return GetUserManagerVersion(baseAddress, null, serverVersionIdentifier);
        }

        private void AddVersionToCache(string baseAddress, UserManagerVersion version)
        {
            _cachedServerVersions[baseAddress] = version;
        }

        private void SetCacheCredentials(string baseAddress, UserCredentials credentials)
        {
            var key = new Uri(baseAddress);
            var cache = IdentityInfoCache.Default;

            // Every identity stored here uses PersistOption.None.
            switch (credentials.UserType)
            {
                case (UserManagerTokenType.CustomUser):
                    cache.SetCustomIdentity(key, credentials.UserName, credentials.Password, PersistOption.None);
                    break;

                case (UserManagerTokenType.WindowsUser):
                    cache.SetWindowsIdentity(key, PersistOption.None);
                    break;

                case (UserManagerTokenType.CustomWindowsUser):
                    cache.SetWindowsIdentity(key, credentials.UserName, credentials.Password, PersistOption.None);
                    break;

                case (UserManagerTokenType.Saml2User):
                    cache.SetCustomIdentity(key, credentials, PersistOption.None);
                    break;

                // Token types without a case of their own store nothing in the identity cache.
                default:
                    return;
            }
        }
    }
}
