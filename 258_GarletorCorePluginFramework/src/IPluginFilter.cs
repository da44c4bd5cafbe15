namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Decides which plug-ins and extensions the registry loads.
    /// </summary>
    public interface IPluginFilter
    {
        /// <summary>
        /// Decides whether a plug-in is loaded at all.
        /// </summary>
        /// <param name="pluginName">The name of the plug-in's descriptor.</param>
        bool ShouldLoadPlugin(string pluginName);

        /// <summary>
        /// Decides whether an extension of a loaded plug-in is loaded.
        /// </summary>
        bool ShouldLoadExtension(IPlugin plugin, string extensionId);
    }
}
