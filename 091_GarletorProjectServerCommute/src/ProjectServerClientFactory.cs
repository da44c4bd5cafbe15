/*
 * Builds project server clients for a base address, resolving the server version once per address
 * through a discovery service and caching it in a lock-guarded dictionary, so later Create calls
 * for that address skip discovery.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Enterprise2.Studio.Platform.Client.Discovery;
using Garletor.StudioServer.ProjectServer.Package;

namespace Garletor.ProjectServer.Commute
{
    public class ProjectServerClientFactory
    {
            /// <summary>
            /// Keys use the default case-sensitive string comparison, so differently spelled
            /// addresses are discovered and cached separately.
            /// </summary>
            private readonly Dictionary<string, ServerVersion> cachedServerVersions = new Dictionary<string, ServerVersion>();
            private readonly object _sync = new object();
            internal IProjectServerClient Create(string baseAddress)
            {
                var projectServerVersion = GetProjectServerVersion(baseAddress);
                return new InternalProjectServerClient(baseAddress, projectServerVersion);
            }

            private ServerVersion GetProjectServerVersion(string baseAddress)
            {

                    lock (_sync)
                    {
                        if (!cachedServerVersions.TryGetValue(baseAddress, out var version))
                        {
                            // Defaults to 2017 and falls back to 2014 when no discovered endpoint
                            // path contains "/ProjectServer2017"; an empty endpoint list also
                            // gives 2014.
                            version = ServerVersion.ProjectServer2017;
                            using (var discoveryServiceClient = new DiscoveryServiceClient(baseAddress))
                            {
                                if (!discoveryServiceClient.GetServiceEndpoints().Any(s => s.Address.AbsolutePath.Contains("/ProjectServer2017")))
                                {
                                    version = ServerVersion.ProjectServer2014;
                                }
                            }

                            // Runs inside the lock, so the ContainsKey check cannot race with
                            // another writer.
                            AddVersionToCache(baseAddress, version);
                        }

                        return version;
                    }
            }

            private void AddVersionToCache(string baseAddress, ServerVersion version)
            {
                if (!cachedServerVersions.ContainsKey(baseAddress))
                cachedServerVersions.Add(baseAddress, version);
            }
    }
}
