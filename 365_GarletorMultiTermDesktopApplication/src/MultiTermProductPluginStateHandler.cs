using System;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.MultiTerm.Desktop.Application
{
    /// <summary>
    /// Plug-in state guard for the product: plug-ins the product requires can't be disabled, and only
    /// plug-ins found in the registry can be enabled.
    /// </summary>
    internal class MultiTermProductPluginStateHandler : IPluginStateHandler
    {
        private readonly IProduct _product;

        public MultiTermProductPluginStateHandler(IProduct product)
        {
            _product = product;
        }

        public bool CanDisable(IPlugin plugin)
        {
            return !Array.Exists(_product.RequiredPlugins, id => plugin.Id.Equals(id));
        }

        public bool CanEnable(IPlugin plugin)
        {
            return StudioPlatform.Studio.PluginRegistry.Plugins.Contains(plugin);
        }
    }
}
