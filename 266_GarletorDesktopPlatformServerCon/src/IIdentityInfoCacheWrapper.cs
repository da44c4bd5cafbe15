/*
 * Lists the servers held in an identity cache and returns the stored credentials for one.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin
{
    public interface IIdentityInfoCacheWrapper
    {
        List<Uri> GetServers();
        UserCredentials GetCredentials(Uri server);
    }
}
