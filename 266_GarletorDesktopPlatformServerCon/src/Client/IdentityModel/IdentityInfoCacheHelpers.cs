using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// The process's identity cache read by server address.
    /// </summary>
    public static class IdentityInfoCacheHelpers
    {
        public static List<Uri> GetServers()
        {
            return IdentityInfoCache.Default.GetServers();
        }
    }
}
