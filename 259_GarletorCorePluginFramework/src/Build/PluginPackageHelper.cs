/*
 * Derives package paths from the assembly path, using the file name without extension as both
 * package name and plug-in id. For C:\out\My.Plugin.dll the package is C:\out\My.Plugin.sdlplugin
 * and the unpacked folder ends in Plugins\Unpacked\My.Plugin under the roaming application-data
 * folder. The packages folder is the same fixed path for every assembly.
 */
using System;
using System.IO;

using Garletor.Core.PluginFramework.PackageSupport;

namespace Garletor.Core.PluginFramework.Build
{
    internal class PluginPackageHelper
    {
        internal static string MakePackageFilePath(string fullAssemblyFilePath)
        {
            var assemblyName = Path.GetFileNameWithoutExtension(fullAssemblyFilePath);
            var assemblyFolder = Path.GetDirectoryName(fullAssemblyFilePath);
            
            return Path.Combine(assemblyFolder, assemblyName + ".sdlplugin");
        }

        internal static string MakePluginPackageUnpackedFolder(string fullAssemblyFilePath)
        {
            var pluginId = Path.GetFileNameWithoutExtension(fullAssemblyFilePath);
            
            var root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GARLETOR\GARLETOR Drarovex Studio\12\Plugins\Unpacked\");
            return Path.Combine(root, pluginId);
        }

        internal static string MakePluginPackagePackagesFolder(string fullAssemblyFilePath)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GARLETOR\GARLETOR Drarovex Studio\12\Plugins\Packages");
        }

    }
}
