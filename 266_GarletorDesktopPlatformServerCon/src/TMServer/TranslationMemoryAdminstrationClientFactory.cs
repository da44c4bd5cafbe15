/*
 * Builds a translation memory client for a server address, but only if that server answers as a
 * REST server. Create first calls IsValidServer, which probes the server once through an anonymous
 * auth client and caches its version info per address under a lock. Missing credentials are looked
 * up from the connection service before a REST client is built and wrapped with converters, a task
 * factory and the cached version info. Servers that are not REST cause a NotSupportedException.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.InternalClients;
using Garletor.Desktop.Platform.PluginManagement;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Interfaces;
using GARLETOR.ApiClientSDK.GS.Models;
using System;
using System.Collections.Generic;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer
{
    public static class TranslationMemoryAdminstrationClientFactory
    {
        /// <summary>
        /// Keyed by base address exactly as passed. Only REST servers are added, so a key means the
        /// check passed; the stored value may be null when no version info came back.
        /// </summary>
        private static readonly Dictionary<string, RestVersionInfo> _cachedServers = new Dictionary<string, RestVersionInfo>();

        public static IServerBasedTranslationMemoryClient Create(string baseAddress,
           Client.IdentityModel.UserCredentials
                userCredentials = null)
        {
            var apiClientCreator = StudioPluginManager.Resolve<IClientCreator>();

            if (IsValidServer(baseAddress, apiClientCreator))
            {
                // Callers may omit credentials; they are then looked up for this address.
                if (userCredentials == null)
                {
                    userCredentials = StudioPluginManager.Resolve<IServerConnectionService>()
                    .GetUserCredentials(new Uri(baseAddress), false);
                }

                var restClientCreator = new TmServiceRestClientCreator(StudioPluginManager.Resolve<IAuthenticationHandlerFactory>(), StudioPluginManager.Resolve<Client.IdentityModel.IIdentityInfoCache>());
                TmServiceClientSettings clientSettings = restClientCreator.GetClientSettings();
                var restClient = restClientCreator.CreateRestClient(baseAddress, apiClientCreator, clientSettings, userCredentials);

                // The cache lookup cannot miss here, because IsValidServer returned true only
                // after the key existed or was just added.
                return new InternalRestClient(restClient, new BcmTuConverters(),StudioPluginManager.Resolve<IJoinableTaskFactory>(),_cachedServers[baseAddress]);
            }

            throw new NotSupportedException(StringResources.DrarovexServerVersionNoLongerSupported);
        }


        private static bool IsValidServer(string baseAddress, IClientCreator apiClientCreator)
        {
            var isRest = false;

            lock (_cachedServers)
            {
                // A cache hit skips both network calls.
                if (_cachedServers.TryGetValue(baseAddress, out _))
                {
                    return true;
                }

                var authClient = apiClientCreator.GetOpenClient<IAuthClient, AuthClient>(baseAddress);
                // Servers that are not REST are never cached, so each Create call probes them
                // again.
                isRest = authClient.IsRest();

                if (isRest && !_cachedServers.ContainsKey(baseAddress))
                {
                    var ddd = authClient.GetApplicationServerVersions();
                    _cachedServers.Add(baseAddress, ddd?.VersionInfo);
                }
            }

            return isRest;
        }
    }
}
