/*
 * Loads plugins under a functionality filter, reports success as a bool and exposes the resulting
 * registry.
 */
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public interface IPluginLoaderService
    {
        IPluginRegistry PluginRegistry { get; set; }

        bool LoadPlugins(IFunctionalityFilter functionalityFilter);
    }
}
