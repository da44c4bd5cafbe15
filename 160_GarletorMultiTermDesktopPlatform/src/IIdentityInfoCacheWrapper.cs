/*
 * Declares two calls: one lists server Uris, the other gets the UserCredentials for one server.
 */
using System;
using System.Collections.Generic;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin
{
    public interface IIdentityInfoCacheWrapper
    {
        List<Uri> GetServers();
        UserCredentials GetCredentials(Uri server);
    }
}
