/*
 * Registers the plugin's services in the platform's dependency container. Initialize registers
 * paths, utilities and settings as singletons. It builds an HTTP client through a handler chain
 * that checks connectivity, applies a timeout, then decompresses responses. The plugin management
 * service and repository connecter are constructed by hand so they receive the studio version. The
 * plugin, notification and integration services come next. Last, every startup action, action and
 * action metadata type in this assembly is registered. The other two module phases are empty.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Notifications;
using Garletor.AppStoreIntegration.Notifications.Interface;
using Garletor.AppStoreIntegration.Service;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.Versioning;
using HttpClient = Garletor.AppStoreIntegration.Helpers.HttpClient;

namespace Garletor.AppStoreIntegration
{
    [ExcludeFromCodeCoverage]
    public class AppStoreIntegrationModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.Register<IPluginPaths, PluginPaths>(Lifestyle.Singleton);
            container.Register<IServiceUtils, ServiceUtils>(Lifestyle.Singleton);
            container.Register<ISettingsService, SettingsService>(Lifestyle.Singleton);
            // No Lifestyle is passed here, unlike the singleton registrations around it, so this
            // factory follows the container's default lifestyle.
            container.Register<IHttpClient>(() =>
            {
                var logger = container.GetInstance<ILoggerFactory>().CreateLogger<OfflineConnectivityHandler>();
                // Requests pass outward-in: the connectivity handler sees each request first, then
                // the timeout handler, then the framework handler that decompresses GZip and
                // Deflate bodies.
                var offlineConnectivityHandler = new OfflineConnectivityHandler(logger, container.GetInstance<INetworkConnectivity>())
                {
                    InnerHandler = new TimeoutHandler()
                    {
                        InnerHandler = new System.Net.Http.HttpClientHandler
                        {
                            AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate
                        }
                    }
                };

                // Because the client's own timeout is infinite, any time limit on a request has to
                // come from TimeoutHandler in the chain.
                IHttpClient httpClient = new HttpClient(offlineConnectivityHandler)
                {
                    Timeout = Timeout.InfiniteTimeSpan
                };

                return httpClient;
            });

            container.Register<IPluginManagementService>(() =>
            {
                // GetStudioVersion runs once, when this singleton is first built, and its result
                // is passed in as a value.
                return new Service.LocalPlugins.PluginManagementService(container.GetInstance<Desktop.Platform.Interfaces.SystemIO.IFile>(),
                    container.GetInstance<ILoggerFactory>(), container.GetInstance<IStudioVersionService>().GetStudioVersion(),
                    container.GetInstance<ISettingsService>());
            }, Lifestyle.Singleton);

            // Resolves IHttpClient from the factory above, so the connecter sends its requests
            // through the same handler chain.
            container.Register<IRepositoryConnecter>(() =>
            {
                return new RepositoryConnecter(container.GetInstance<ILoggerFactory>().CreateLogger<RepositoryConnecter>(),
                    container.GetInstance<IServiceUtils>(), container.GetInstance<IStudioVersionService>().GetStudioVersion(),
                    container.GetInstance<IHttpClient>(), container.GetInstance<BestMatchServiceStudioIntegration.Common.ILanguageCloudService>());
            }, Lifestyle.Singleton);

            container.Register<IPluginService, PluginService>(Lifestyle.Singleton);
            // These three registrations pass no Lifestyle, so they follow the container default
            // rather than Singleton.
            container.Register<INotificationBuilder, NotificationBuilder>();
            container.Register<INotificationService, NotificationService>();
            container.Register<IAppStoreIntegration, AppStoreIntegration>();

            // RegisterAll scans this plugin's own assembly. A new class here that implements one
            // of these three interfaces is picked up without editing this method.
            var pluginAssembly = typeof(AppStoreIntegrationModule).Assembly;
            container.RegisterAll<IStudioStartupAction>(pluginAssembly);
            container.RegisterAll<IAction>(pluginAssembly);
            container.RegisterAll<IActionMetaData>(pluginAssembly);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
