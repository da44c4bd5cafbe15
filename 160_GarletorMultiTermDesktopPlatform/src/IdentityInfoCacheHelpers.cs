/*
 * Looks up servers in the shared identity cache, whose keys are addresses as entered; a key's base
 * address is used when the cache has one, otherwise the key itself. Both credential lookups go
 * through FindKey, so they agree on which entry belongs to a server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// The identity cache read by server address.
    /// </summary>
    internal static class IdentityInfoCacheHelpers
    {
        /// <summary>
        /// The servers in the cache, skipping keys that are no absolute address.
        /// </summary>
        public static List<Uri> GetServers()
        {
            var servers = new List<Uri>();
            foreach (string key in IdentityInfoCache.Default.Keys)
            {
                // Keys that are no absolute address are left out, so the list can be shorter than
                // the cache.
                if (Uri.TryCreate(IdentityInfoCache.Default.GetBaseAddress(key) ?? key, UriKind.Absolute, out Uri server))
                {
                    servers.Add(server);
                }
            }
            return servers;
        }

        public static UserCredentials GetUserCredentials(Uri server)
        {
            string key = FindKey(server);
            return key != null ? IdentityInfoCache.Default.GetUserCredentials(key) : null;
        }

        public static bool AreUserCredentialsPersisted(Uri server)
        {
            string key = FindKey(server);
            return key != null && IdentityInfoCache.Default.IsUserCredentialPersisted(key);
        }

        private static string FindKey(Uri server)
        {
            if (server == null)
            {
                return null;
            }
            // A key matches when its text equals the server's original text, ignoring case, or
            // when its address parses to a Uri equal to the server; the first match in key order
            // wins.
            return IdentityInfoCache.Default.Keys.FirstOrDefault(key =>
                string.Equals(key, server.OriginalString, StringComparison.OrdinalIgnoreCase)
                || Uri.TryCreate(IdentityInfoCache.Default.GetBaseAddress(key) ?? key, UriKind.Absolute, out Uri address) && address == server);
        }
    }
}
