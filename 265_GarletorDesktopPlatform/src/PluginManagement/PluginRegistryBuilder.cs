using Microsoft.Extensions.Logging;
using Garletor.Core.PluginFramework;
using System.Collections.Generic;
using System.IO;
using Garletor.Versioning;
using MideLix.API;
using PluginManager = Garletor.Core.PluginFramework.PluginManager;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public partial class PluginRegistryBuilder : IPluginRegistryBuilder
    {
        #region IPluginRegistryBuilder implementation

        /// <summary>
        /// pluginStateHandler may be null; the standalone API path passes null.
        /// </summary>
        public PluginRegistryBuilder(IPluginStateHandler pluginStateHandler, IObjectResolver objectResolver, ILoggerFactory loggerFactory)
        {
            _pluginStateHandler = pluginStateHandler;
            _objectResolver = objectResolver;
            _loggerFactory = loggerFactory;
            _log = _loggerFactory.CreateLogger<PluginRegistryBuilder>();
        }


        /// <summary>
        /// Builds a composite locator made of the system plugin locator, which locates plugins
        /// delivered with the core product, and the given third party plugin locator, if any.
        /// </summary>
        /// <param name="thirdPartyPluginLocator">The locator for third party plugins; may be null.</param>
        /// <param name="installPath">Install path</param>
        public IValidatingPluginLocator BuildLocatorComposite( 
            IValidatingPluginLocator thirdPartyPluginLocator, string installPath)
        {
            // The system locator is always first and always present, so the composite is never
            // empty, even when the third-party locator is null.
            var plugins = new List<IValidatingPluginLocator>
            {
                // always enabled is the system plugin locator that loads plugins delivered
                // with the core product.
                new ValidatingSystemPluginLocator(new DefaultPluginLocator(installPath))
            };

            if (thirdPartyPluginLocator != null)
            {
                plugins.Add(thirdPartyPluginLocator);
            }

            return new CompositeValidatingPluginLocator(plugins);
        }

        /// <summary>
        /// Builds a finalized plugin registry based on an inner validating plugin locator. This
        /// locator will prepare descriptors only, e.g. not load any assemblies.
        /// The plugin registry will also filter a given set of descriptors against the list
        /// of <see cref="IPluginDescriptor"/>s, including functionality filters such as the
        /// OEM filter.
        /// </summary>
        /// <param name="validatingPluginLocator"></param>
        /// <param name="functionalityFilter"></param>
        /// <returns></returns>
        public IPluginRegistry BuildPluginRegistry(
            IValidatingPluginLocator validatingPluginLocator, IFunctionalityFilter functionalityFilter)
        {
            var typeLoader = new DefaultPluginTypeLoader();

            // registry built from both the validating plugin locator and the functionality
            // filter.
            var registry =
                PluginManager.CreatePluginRegistry(validatingPluginLocator, _pluginStateHandler, null, typeLoader, 
                    new XmlPluginCache(Path.Combine(VersionedPaths.UserAppDataPath, "plugincache.xml")),
                    functionalityFilter, false, _objectResolver);

            return registry;
        }

        #endregion

        #region Fields

        private readonly IPluginStateHandler _pluginStateHandler;
        private readonly IObjectResolver _objectResolver;
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger<PluginRegistryBuilder> _log;

        #endregion
    }
}
