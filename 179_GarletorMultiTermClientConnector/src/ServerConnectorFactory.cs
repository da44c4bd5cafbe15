/*
 * Picks and builds the terminology connector for a server base address by probing the server.
 * GetServerConnector asks GetServerVersion for the address's generation. GetServerVersion returns
 * a cached value if there is one. Otherwise it reads the discovery endpoint paths, matches them
 * against the 2017 and then the 2015 service-path suffixes, falls back to 2014, and caches the
 * result. All callers share that static cache under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.Enterprise2.Studio.Platform.Client.Discovery;
using Garletor.MultiTerm.Core.Contracts;

namespace Garletor.MultiTerm.Client.Connectors
{
    /// <summary>
    /// Makes the connector for a terminology server's generation, which the server's discovery service tells by the
    /// terminology service endpoints it lists; a server's generation is asked once a process.
    /// </summary>
    public static class ServerConnectorFactory
    {
        /// <summary>
        /// Keys are compared ordinally, so base addresses that differ only in case or a trailing
        /// slash are cached and probed separately.
        /// </summary>
        private static readonly Dictionary<string, EServerVersion> _cachedServerVersions = new Dictionary<string, EServerVersion>();

        public static ITerminologyConnectionProvider GetServerConnector(IdentityInfoCache identityCache, string baseAddress, UserCredentials credentials, bool useCompression)
        {
            switch (GetServerVersion(baseAddress))
            {
                case EServerVersion.Groupshare2017:
                    return new ServerConnector2017(identityCache, baseAddress, ServerConnector2017.SERVICE_PATH, credentials, useCompression);
                case EServerVersion.Groupshare2015:
                    return new ServerConnector2015(identityCache, baseAddress, ServerConnector2015.SERVICE_PATH, credentials, useCompression);
                // Covers Groupshare2014 and any other enum value.
                default:
                    return new ServerConnector2014(identityCache, baseAddress, credentials, useCompression);
            }
        }

        private static EServerVersion GetServerVersion(string baseAddress)
        {
            lock (_cachedServerVersions)
            {
                if (_cachedServerVersions.TryGetValue(baseAddress, out var cached))
                {
                    return cached;
                }
            }

            // Adds TLS 1.2 to the process-wide enabled protocols without removing others.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            EServerVersion version = EServerVersion.Groupshare2014;
            using (var discoveryClient = new DiscoveryServiceClient(baseAddress))
            {
                var paths = discoveryClient.GetServiceEndpoints().Select(e => e.Address.AbsolutePath).ToList();
                // The 2017 suffix is checked first, so a server listing both suffixes counts as
                // 2017.
                if (paths.Any(p => p.EndsWith(ServerConnector2017.SERVICE_PATH, StringComparison.OrdinalIgnoreCase)))
                {
                    version = EServerVersion.Groupshare2017;
                }
                else if (paths.Any(p => p.EndsWith(ServerConnector2015.SERVICE_PATH, StringComparison.OrdinalIgnoreCase)))
                {
                    version = EServerVersion.Groupshare2015;
                }
            }

            // The lock is not held during the discovery call, so concurrent first calls for one
            // address may each probe, and the later write wins. If discovery throws, nothing is
            // cached and the next call probes again.
            lock (_cachedServerVersions)
            {
                _cachedServerVersions[baseAddress] = version;
            }
            return version;
        }
    }
}
