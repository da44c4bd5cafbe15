/*
 * Turns a server base address into a key string: its absolute URI, always ending in a slash.
 */
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    public static class IdentityHelpers
    {
        public static string GetIdentityKey(Uri baseAddress)
        {
            if (baseAddress == null)
            {
                throw new ArgumentNullException(nameof(baseAddress));
            }

            if (baseAddress.AbsoluteUri.EndsWith("/", StringComparison.Ordinal))
            {
                return baseAddress.AbsoluteUri;
            }

            return baseAddress.AbsoluteUri + "/";
        }
    }
}
