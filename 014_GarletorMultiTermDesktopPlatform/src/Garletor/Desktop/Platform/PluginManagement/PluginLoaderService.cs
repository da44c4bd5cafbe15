/*
 * Builds the plugin registry from the located plugins and reports failures through the loader
 * output. LoadPlugins subscribes a handler to the static plugin-load event so that a plugin
 * failing to load is reported by name while the registry is created. It then publishes the
 * registry as the process-wide default. It returns false instead of throwing, so the caller
 * decides how startup continues.
 */
using System;
using System.Globalization;
using System.IO;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public class PluginLoaderService : IPluginLoaderService
    {
        private readonly IPluginStateHandler _pluginStateHandler;
        private readonly IPluginLoaderOutput _pluginLoaderOutput;
        public IPluginRegistry PluginRegistry { get; set; }

        public PluginLoaderService(IPluginStateHandler pluginStateHandler, IPluginLoaderOutput pluginLoaderOutput)
        {
            _pluginStateHandler = pluginStateHandler;
            _pluginLoaderOutput = pluginLoaderOutput;
        }

        public bool LoadPlugins(IFunctionalityFilter functionalityFilter)
        {
            try
            {
                // Subscribed before the registry is built, so load errors raised inside
                // CreatePluginRegistry reach the splash screen.
                PluginManager.PluginLoadException += PluginRegistry_PluginLoadException;

                var locator = new ValidatingSystemPluginLocator(new DefaultPluginLocator());

                foreach (var invalidDescriptor in locator.InvalidDescriptors)
                {
                }

                PluginRegistry = PluginManager.CreatePluginRegistry(locator, _pluginStateHandler, null,
                                                                    new DefaultPluginTypeLoader(),
                                                                    PluginManager.CreateDefaultPluginCache(),
                                                                    functionalityFilter, false, null);

                PluginManager.DefaultPluginRegistry = PluginRegistry;
                PluginManager.PluginLoadException -= PluginRegistry_PluginLoadException;

                return true;
            }
            catch (Exception ex)
            {
                // IO and access-denied errors get their own message without exception details; any
                // other exception is shown together with its details.
                if ((ex is IOException) || (ex is UnauthorizedAccessException))
                {
                    _pluginLoaderOutput.SplashScreenShowError(StringResources.UnsuccesfullPluginUninstal);
                }
                else
                {
                    _pluginLoaderOutput.SplashScreenShowError(StringResources.Studio_ErrorLoadingPlugins, ex);
                }

                return false;
            }
        }

        /// <summary>
        /// Formats a message with the current culture from the failing plugin's descriptor name and
        /// passes the original exception along.
        /// </summary>
        private void PluginRegistry_PluginLoadException(object sender, PluginLoadExceptionEventArgs e)
        {
            _pluginLoaderOutput.SplashScreenShowError(string.Format(CultureInfo.CurrentCulture,
                StringResources.Studio_ErrorLoadingPlugin, e.PluginDescriptor.Name), e.Exception);
        }
    }
}
