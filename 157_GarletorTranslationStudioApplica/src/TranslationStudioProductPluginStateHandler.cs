/*
 * Decides whether a plugin may change state. A plugin whose id is among the product's required
 * plugins cannot be disabled, and a plugin can be enabled only if the plugin manager's registry
 * lists it.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.TranslationStudio.Application
{
	internal class TranslationStudioProductPluginStateHandler : IPluginStateHandler
	{
        private readonly IProduct _product;

        public TranslationStudioProductPluginStateHandler(IProduct product)
        {
            _product = product;
        }

        public bool CanDisable(IPlugin plugin)
		{
            return !Array.Exists(
                _product.RequiredPlugins, 
                id => plugin.Id.Equals(id));
		}

		public bool CanEnable(IPlugin plugin)
        {
	        return StudioPluginManager.PluginRegistry.Plugins.Contains(plugin);
		}
	}
}
