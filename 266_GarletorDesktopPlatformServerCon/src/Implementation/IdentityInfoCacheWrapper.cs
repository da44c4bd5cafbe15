/*
 * Wraps the default identity cache behind an interface, listing known servers and returning a
 * server's cached credentials.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation
{
    public class IdentityInfoCacheWrapper : IIdentityInfoCacheWrapper
    {
        public List<Uri> GetServers() => IdentityInfoCacheHelpers.GetServers();

        public UserCredentials GetCredentials(Uri server)
        {
            if (server == null)
                return null;
            // The cache is keyed by AbsoluteUri. A null server or one not in the cache yields
            // null.
            if (IdentityInfoCache.Default.IdentityKeys.Contains(server.AbsoluteUri))
            {
                return IdentityInfoCache.Default.GetUserCredentials(server.AbsoluteUri);
            }

            return null;
        }
    }
}
