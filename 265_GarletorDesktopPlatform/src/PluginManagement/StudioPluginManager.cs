using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.DI;
using Garletor.Versioning;
using PluginManager = Garletor.Core.PluginFramework.PluginManager;

namespace Garletor.Desktop.Platform.PluginManagement
{
    /// <summary>
    /// The Studio Plugin Manager provides methods for plugin management.
    /// </summary>
    public static class StudioPluginManager
    {
        #region Fields

        /// <summary>
        /// Set by SetContainerAtStudioStart, SetContainerAtAPIStart or SetPluginRegistryAtAPI.
        /// Resolve and ResolveAll use whichever container was set last.
        /// </summary>
        private static IContainer Container;
        private static readonly object ApiLock = new object();

        #endregion

        #region Properties

        /// <summary>
        /// Holds the install path of MideLix. If it is not set, the install path is taken
        /// from the studio version service.
        /// </summary>
        internal static string InstallPath { get; set; }

        /// <summary>
        /// Gets the plugin registry.
        /// </summary>
        public static IPluginRegistry PluginRegistry { get; private set; }

        /// <summary>
        /// Shows whether Studio plugins were loaded in API mode or not.
        /// </summary>
        /// <value><c>true</c> if it has been loaded in API mode; otherwise, <c>false</c>.</value>
        public static bool IsStandalone { get; private set; }

        #endregion

        #region Public methods

        internal static void SetPluginRegistryAtStudioStart(IPluginRegistry pluginRegistry)
        {
            PluginRegistry = pluginRegistry;
            // Also sets the framework-wide default registry, so code that reads PluginManager
            // directly sees this same registry.
            PluginManager.DefaultPluginRegistry = pluginRegistry;
            // Stays false only for studio start; the API path calls this and then sets the flag
            // back to true.
            IsStandalone = false;
        }

        public static void SetPluginRegistryAtAPI(IContainer container)
        {
            lock (ApiLock)
            {
                // The first registry wins. A later call, or one after studio start, changes
                // nothing, including the container and global services.
                if (PluginRegistry != null)
                {
                    // Do not allow resetting the plugin registry.
                    return;
                }

                // API mode passes no plugin state handler and always allows third-party plugins.
                var registryBuilder = new PluginRegistryBuilder(null, container.GetInstance<IObjectResolver>(), container.GetInstance<ILoggerFactory>());
                var installPath = GetInstallPath(container.GetInstance<IStudioVersionService>());
                // Unlike studio start, which passes null here, the resolved install path is given
                // to the third-party locator.
                var locator = registryBuilder.BuildThirdPartyLocator(true, installPath);
                var locatorComposite = registryBuilder.BuildLocatorComposite(locator, installPath);
                // No functionality filter is applied in API mode.
                var registry = registryBuilder.BuildPluginRegistry(locatorComposite, null);
                SetPluginRegistryAtStudioStart(registry);

                // Registered before the container is stored, so these services are available
                // through the global context too.
                GlobalServices.Context.RegisterService(container.GetInstance<IEventAggregator>());
                GlobalServices.Context.RegisterService(container.GetInstance<IUserSettingsService>());
                Container = container;
                IsStandalone = true;

            }
        }

        public static string GetInstallPath(IStudioVersionService studioVersionService)
        {
            // An InstallPath set to an empty string counts as unset, so the version service
            // supplies the path.
            if (string.IsNullOrEmpty(InstallPath))
            {
                return studioVersionService.GetStudioVersion().InstallPath;
            }

            return InstallPath;
        }

        /// <summary>
        /// Return the instance of T by resolving it from the container.
        /// </summary>
        public static T Resolve<T>() where T : class
        {
            return Container.GetInstance<T>();
        }

        /// <summary>
        /// Return all instances of T by resolving it from the container. 
        /// </summary>
        public static IEnumerable<T> ResolveAll<T>() where T : class
        {
            return Container.GetAllInstancesFor<T>();
        }

        /// <summary>
        /// Return all instances of T the container holds: none before a container is set, or when nothing
        /// registers a collection of T in it.
        /// </summary>
        public static IEnumerable<T> ResolveAllRegistered<T>() where T : class
        {
            var container = Container;
            return container != null && container.CanResolve(typeof(IEnumerable<T>)) ? container.GetAllInstancesFor<T>() : Enumerable.Empty<T>();
        }

        internal static void SetContainerAtStudioStart(IContainer container)
        {
            Container = container;
        }

        internal static void SetContainerAtAPIStart(IContainer container)
        {
            Container = container;
            IsStandalone = true;
        }

        #endregion
    }
}
