using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions;

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{
    /// <summary>
    /// Builder for the <see cref="IApplicationInitializer"/> extension.
    /// </summary>
    [ExtensionBuilder(typeof (ApplicationInitializerAttribute), typeof (IApplicationInitializer))]
    internal class ApplicationInitializerBuilder : IExtensionBuilder
    {
        /// <summary>
        /// Builds the specified extension instance.
        /// </summary>
        /// <param name="extension">The extension to be built.</param>
        /// <param name="defaultInstance">The default instance of the extension.</param>
        /// <param name="arguments">The builder arguments.</param>
        /// <returns>The extension instance. If null, the instance will not be added to the extension map.</returns>
        public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
        {
            // The initializer is registered exactly as the plugin framework created it, with no
            // wrapping.
            return defaultInstance;
        }
    }
}
