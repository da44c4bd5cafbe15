namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Keeps what the registry remembers about plug-ins from one run to the next: which ones the
    /// user has disabled.
    /// </summary>
    public interface IPluginCache
    {
        /// <summary>
        /// Gets whether the plug-in is enabled; a plug-in the cache does not know is.
        /// </summary>
        bool IsPluginEnabled(PluginId pluginId);

        /// <summary>
        /// Records whether the plug-in is enabled.
        /// </summary>
        void SetPluginEnabled(PluginId pluginId, bool enabled);
    }
}
