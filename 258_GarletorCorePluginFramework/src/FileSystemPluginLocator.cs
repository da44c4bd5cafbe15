using System;
using System.Collections.Generic;
using System.IO;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// A plugin locator which uses the system's file system to find plugin.xml files. 
    /// It looks for *.plugin.xml files directly in the plugins folder (and the shared plugins folder, if any),
    /// not recursively through its sub folders. Plugin configurations
    /// deeper in the folder tree will not be discovered by this locator.
    /// </summary>
    public class FileSystemPluginLocator : IPluginLocator, IDisposable
    {
        /// <summary>
        /// Kept without the leading dot; the filter prepends "*." to get "*.plugin.xml".
        /// </summary>
        private const String PLUGIN_EXTENSION = "plugin.xml";

        private String _pluginsDirectory;
        private String _sharedPluginsDirectory;

        /// <summary>
        /// Creates a <see cref="FileSystemPluginLocator"/> instance.
        /// </summary>
        /// <param name="pluginsDirectory">The plugins directory</param>
        public FileSystemPluginLocator(String pluginsDirectory)
            : this(pluginsDirectory, null)
        {
        }

        /// <summary>
        /// Creates a <see cref="FileSystemPluginLocator"/> instance.
        /// </summary>
        /// <param name="pluginsDirectory">The plugins directory</param>
        /// <param name="sharedPluginsDirectory">The plugin's shared directory. Plugins present in the shared directory cannot be updated or removed</param>
        public FileSystemPluginLocator(String pluginsDirectory, String sharedPluginsDirectory)
        {
            _pluginsDirectory = pluginsDirectory;
            _sharedPluginsDirectory = sharedPluginsDirectory;
        }


        public String PluginDirectory
        {
            get
            {
                return _pluginsDirectory;
            }
        }

        public String SharedPluginDirectory
        {
            get
            {
                return _sharedPluginsDirectory;
            }
        }


        public IPluginDescriptor[] GetPluginDescriptors()
        {
            IPluginDescriptor[] result = GetPluginDescriptors(PluginDirectory, false);

            // Only a null or empty shared path skips the shared scan; a whitespace-only path still
            // goes to Directory.GetFiles.
            if (SharedPluginDirectory == null || SharedPluginDirectory.Equals(String.Empty)) 
            {
                return result;
            }
            
            IPluginDescriptor[] sharedPluginDescriptors = GetPluginDescriptors(SharedPluginDirectory, true);

            // Own plugins come first and shared ones after, so 3 own and 2 shared files give
            // indexes 0-2 and 3-4. A file name present in both folders yields two descriptors.
            IPluginDescriptor[] allDescriptors = new IPluginDescriptor[result.Length + sharedPluginDescriptors.Length];

            result.CopyTo(allDescriptors, 0);
            sharedPluginDescriptors.CopyTo(allDescriptors, result.Length);

            return allDescriptors;
        }

        /// <summary>
        /// Directory.GetFiles throws if the folder does not exist, so a missing folder fails the
        /// whole lookup instead of yielding no plugins.
        /// </summary>
        private IPluginDescriptor[] GetPluginDescriptors(String directory, Boolean shared)
        {
            //build the file filter
            String filter = "*." + PLUGIN_EXTENSION;

            //filter the files in the given directory
            String[] pluginConfigurationFiles = Directory.GetFiles(directory, filter);

            // An empty folder gives an empty array, never null.
            IPluginDescriptor[] result = new IPluginDescriptor[pluginConfigurationFiles.Length];

            for (int i = 0; i < pluginConfigurationFiles.Length; i++)
            {
                // Every descriptor from one folder gets the same shared flag.
                result[i] = new FileBasedPluginDescriptor(pluginConfigurationFiles[i], shared);
            }

            return result;
        }

        #region IDisposable Members

        public void Dispose()
        {
            //nothing to do - we don't have any unmanaged resources
        }

        #endregion
    }
}
