namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Finds the plug-ins the registry is built from.
    /// </summary>
    public interface IPluginLocator
    {
        /// <summary>
        /// Gets a descriptor for each plug-in found.
        /// </summary>
        IPluginDescriptor[] GetPluginDescriptors();
    }
}
