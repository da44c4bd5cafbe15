using System;
using System.IO;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// A plug-in whose manifest is a *.plugin.xml file; its resources are the
    /// *.plugin.resources and *.plugin.CULTURE.resources files beside it.
    /// </summary>
    public class FileBasedPluginDescriptor : IPluginDescriptor
    {
        private const string PluginManifestExtension = ".plugin.xml";

        public FileBasedPluginDescriptor(string pluginManifestFilePath)
            : this(pluginManifestFilePath, false)
        {
        }

        public FileBasedPluginDescriptor(string pluginManifestFilePath, bool shared)
        {
            if (pluginManifestFilePath == null)
            {
                throw new ArgumentNullException("pluginManifestFilePath");
            }
            PluginManifestFilePath = pluginManifestFilePath;
            Shared = shared;
        }

        /// <summary>
        /// Gets the path of the manifest file.
        /// </summary>
        public string PluginManifestFilePath { get; private set; }

        /// <summary>
        /// Gets whether the plug-in sits in the shared plug-ins folder, where it cannot be updated or removed.
        /// </summary>
        public bool Shared { get; private set; }

        public string Name
        {
            get
            {
                string fileName = Path.GetFileName(PluginManifestFilePath);
                return fileName.EndsWith(PluginManifestExtension, StringComparison.OrdinalIgnoreCase)
                    ? fileName.Substring(0, fileName.Length - PluginManifestExtension.Length)
                    : Path.GetFileNameWithoutExtension(fileName);
            }
        }

        public Stream GetPluginManifestStream()
        {
            return File.OpenRead(PluginManifestFilePath);
        }

        public Stream GetPluginResourcesStream(string cultureName)
        {
            string fileName = string.IsNullOrEmpty(cultureName)
                ? Name + ".plugin.resources"
                : Name + ".plugin." + cultureName + ".resources";
            string path = Path.Combine(Path.GetDirectoryName(PluginManifestFilePath), fileName);
            return File.Exists(path) ? File.OpenRead(path) : null;
        }

        public override string ToString()
        {
            return PluginManifestFilePath;
        }
    }
}
