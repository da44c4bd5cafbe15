using System;
using System.IO;
using System.Reflection;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Loads types by their assembly-qualified names. An assembly that the application cannot
    /// load by name is looked for beside the manifest of a file-based plug-in, then in the folder
    /// above it (where the build puts the assemblies of the Plugins folder's manifests).
    /// </summary>
    public class DefaultPluginTypeLoader : IPluginTypeLoader
    {
        public Type LoadType(IPluginDescriptor descriptor, string typeName)
        {
            return Type.GetType(typeName, assemblyName => LoadAssembly(descriptor, assemblyName), null, true);
        }

        private static Assembly LoadAssembly(IPluginDescriptor descriptor, AssemblyName assemblyName)
        {
            try
            {
                return Assembly.Load(assemblyName);
            }
            catch (FileNotFoundException)
            {
                var fileBasedDescriptor = descriptor as FileBasedPluginDescriptor;
                if (fileBasedDescriptor == null)
                {
                    throw;
                }

                string manifestFolder = Path.GetDirectoryName(Path.GetFullPath(fileBasedDescriptor.PluginManifestFilePath));
                foreach (string folder in new[] { manifestFolder, Path.GetDirectoryName(manifestFolder) })
                {
                    string path = folder == null ? null : Path.Combine(folder, assemblyName.Name + ".dll");
                    if (path != null && File.Exists(path))
                    {
                        return Assembly.LoadFrom(path);
                    }
                }
                throw;
            }
        }
    }
}
