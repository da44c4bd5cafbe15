using System.IO;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Points at one plug-in's manifest and resources, without loading anything.
    /// </summary>
    public interface IPluginDescriptor
    {
        /// <summary>
        /// Gets the name of the plug-in's manifest: the file name without ".plugin.xml".
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Opens the plug-in manifest for reading.
        /// </summary>
        Stream GetPluginManifestStream();

        /// <summary>
        /// Opens the plug-in resources (neutral when <paramref name="cultureName"/> is empty), or
        /// returns null when the plug-in has none for that culture.
        /// </summary>
        Stream GetPluginResourcesStream(string cultureName);
    }
}
