using System;
using System.IO;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Finds the plug-ins delivered with the product: the *.plugin.xml files in the Plugins
    /// folder of the install folder, which is the application's folder unless given.
    /// </summary>
    public class DefaultPluginLocator : FileSystemPluginLocator
    {
        /// <summary>
        /// The name of the folder under the install folder that holds the manifests.
        /// </summary>
        public const string PluginsFolderName = "Plugins";

        public DefaultPluginLocator()
            : this(null)
        {
        }

        public DefaultPluginLocator(string installPath)
            : base(Path.Combine(string.IsNullOrEmpty(installPath) ? AppDomain.CurrentDomain.BaseDirectory : installPath, PluginsFolderName))
        {
        }
    }
}
