using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.PluginManagement
{
    /// <summary>
    /// Builds the plugin registry at startup and reports failures instead of throwing.
    /// </summary>
    public class PluginLoaderService : IPluginLoaderService
    {
        public IPluginRegistry PluginRegistry { get; set; }

        private readonly IPluginStateHandler _pluginStateHandler;
        private readonly IPluginLoaderOutput _pluginLoaderOutput;

        public PluginLoaderService(IPluginStateHandler pluginStateHandler, IPluginLoaderOutput pluginLoaderOutput)
        {
            _pluginStateHandler = pluginStateHandler;
            _pluginLoaderOutput = pluginLoaderOutput;
        }

        /// <summary>
        /// Called by the splash screen to load the plugins.
        /// Any error that occurs while loading is shown through the plugin loader output
        /// and false is returned.
        /// </summary>
        public bool LoadPlugins(IFunctionalityFilter functionalityFilter)
        {
            // If an exception escapes, the unsubscribe below is skipped, so the load exception
            // handler stays attached to the static event.
            try
            {
                // Subscribe to the load exception event so that non-setup errors can be displayed.
                PluginManager.PluginLoadException += PluginRegistry_PluginLoadException;

                // Get the compatible and incompatible plugins
                var locator = new ValidatingSystemPluginLocator(new DefaultPluginLocator());

                foreach (var incomp in locator.InvalidDescriptors)
                {
                }

                // The null argument and the filter are passed through unchanged; the filter
                // decides which functionality the registry exposes.
                PluginRegistry = PluginManager.CreatePluginRegistry(locator, _pluginStateHandler, null, new DefaultPluginTypeLoader(), PluginManager.CreateDefaultPluginCache(), functionalityFilter);

                // Set the default plugin registry so that all code not using IoC/DI can function.
                PluginManager.DefaultPluginRegistry = PluginRegistry;

                // Unsubscribe from the load exception event.
                PluginManager.PluginLoadException -= PluginRegistry_PluginLoadException;
            }
            catch (Exception ex)
            {
                // IO and access errors get a fixed message about an unsuccessful plugin uninstall
                // without exception details; every other failure shows the exception.
                if (ex is IOException || ex is UnauthorizedAccessException)
                {
                    _pluginLoaderOutput.SplashScreenShowError(StringResources.UnsuccesfullPluginUninstal);
                }
                else
                {
                    _pluginLoaderOutput.SplashScreenShowError(StringResources.Studio_ErrorLoadingPlugins, ex);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs once per plugin that fails. Loading continues, because the error is only reported
        /// here.
        /// </summary>
        private void PluginRegistry_PluginLoadException(object sender, PluginLoadExceptionEventArgs e)
        {
            // This call is done on the plugin manager thread so we have to
            // marshal this call back to the UI thread.

            _pluginLoaderOutput.SplashScreenShowError(string.Format(CultureInfo.CurrentCulture, StringResources.Studio_ErrorLoadingPlugin, e.PluginDescriptor.Name), e.Exception);
        }
    }
}
