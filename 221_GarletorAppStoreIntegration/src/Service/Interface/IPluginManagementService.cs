/*
 * Local plug-in file handling: keeps installed package info in a settable list, builds and
 * normalizes plug-in file paths, and saves plug-in bytes or a network file to a local path. It
 * also deletes plug-ins, removes duplicates of a plug-in and refreshes itself.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.AppStoreIntegration.Model;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IPluginManagementService
    {
        List<PluginPackageInfo> InstalledPluginsPackageInfo { get; set; }

        string BuildPluginFilePath(bool isPlugin, string pluginName, string fileName);

        string GetNormalizedFileName(string fileName);

        void RemoveInstalledPluginInfo(string pluginName);

        Task SavePluginAsync(string localPath, byte[] pluginContent);

        Task SavePrivatePluginFromLocalFilePathAsync(string networkFilePath, string localPath);

        void DeletePlugin(string pluginPath);

        void RefreshService();

        void RemovePluginDuplicates(Plugin plugin);
    }
}
