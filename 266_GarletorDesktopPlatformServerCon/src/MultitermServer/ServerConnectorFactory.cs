/*
 * Chooses a terminology connection for a server base address by first finding out which server
 * generation it runs, then building the matching connector. GetServerConnector calls
 * GetServerVersion, which asks the discovery service anonymously, once per address, which
 * endpoints exist. The result goes into a static dictionary shared by all callers, so later calls
 * for the same address skip the network. Only the 2017 generation gets a connector; any other
 * detected version raises NotSupportedException. A failed probe clears any cached identity for the
 * address and rethrows, so nothing is cached and the next call probes again.
 */
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.Discovery;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer.ServerConector;
using Garletor.Enterprise2.Platform.Contracts.Discovery;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer
{
    public class ServerConnectorFactory
    {
        private static readonly Dictionary<string, EServerVersion> _cachedServerVersions
            = new Dictionary<string, EServerVersion>();

        public static ITerminologyConnectionProvider GetServerConnector(string baseAddress,
            UserCredentials credentials, bool useCompression)
        {
            var serverVersion = GetServerVersion(baseAddress);
            if (serverVersion == EServerVersion.Groupshare2017)
            {
                return new ServerConnector2017(baseAddress, "/MultiTerm/MultiTermService2017", credentials,
                    useCompression);
            }

            throw new NotSupportedException(string.Format(StringResources.GSVersionNotSupported, baseAddress));
        }

        private static EServerVersion GetServerVersion(string baseAddress)
        {
            if (!_cachedServerVersions.TryGetValue(baseAddress, out var version))
            {
                ConfigureTls();
                // Default when the discovery list has no 2017 endpoint; GetServerConnector rejects
                // this value.
                version = EServerVersion.Groupshare2015;

                using (var discoveryClient = new DiscoveryServiceClient(baseAddress))
                {
                    try
                    {
                        var serviceEndpointInfos = discoveryClient.GetServiceEndpoints();
                        // A check on an anonymous (do not pass user credentials) client for whether the server is down-level for the running version of Studio or not
                        if (serviceEndpointInfos.Any(e
                            => e.Address.AbsolutePath.Contains("/MultiTerm/MultiTermService2017")))
                        {
                            version = EServerVersion.Groupshare2017;
                        }
                    }
                    catch (Exception)
                    {
                        var identityInfoCache = StudioPluginManager.Resolve<IIdentityInfoCache>();
                        if (identityInfoCache.ContainsKey(discoveryClient.BaseAddress))
                        {
                            identityInfoCache.RemoveIdentity(discoveryClient.BaseAddress);
                        }

                        throw;
                    }
                }

                // Checked again before Add, since Dictionary.Add throws when the key is already
                // present.
                if (!_cachedServerVersions.ContainsKey(baseAddress))
                {
                    _cachedServerVersions.Add(baseAddress, version);
                }
            }

            return version;
        }

        private static void ConfigureTls()
        {
            // The OR keeps whatever protocols are already enabled and adds TLS 1.2, for the whole
            // process.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
    }
}
