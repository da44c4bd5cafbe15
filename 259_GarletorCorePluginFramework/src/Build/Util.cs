/*
 * Derives an assembly's output paths: the plugins folder sits beside the assembly file and is
 * named SilverlightPlugins or Plugins, and the manifest inside it is the assembly's base name plus
 * .plugin.xml.
 */
using System.IO;

namespace Garletor.Core.PluginFramework.Build
{
    class Util
    {
        public static string GetPluginsDirectory(PluginAssemblyInfo assemblyInfo)
        {
            return Path.Combine(Path.GetDirectoryName(assemblyInfo.AssemblyFilePath),
                assemblyInfo.IsSilverlight ? "SilverlightPlugins" : "Plugins");
        }

        public static string GetManifestFilePath(PluginAssemblyInfo assemblyInfo)
        {
            var pluginManifestName = Path.GetFileNameWithoutExtension(assemblyInfo.AssemblyFilePath);
            return Path.Combine(GetPluginsDirectory(assemblyInfo), pluginManifestName + ".plugin.xml");
        }
    }

    public enum MessageLevel
    {
        Error,
        Warning,
        Info
    }
}
