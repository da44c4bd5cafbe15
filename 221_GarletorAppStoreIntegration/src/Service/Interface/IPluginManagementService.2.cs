/*
 * Manages plugin files on disk: builds and normalizes file paths and names, saves package bytes or
 * copies a file from a network path to a local path, deletes plugins, and keeps installed package
 * info, from which RemoveInstalledPluginInfo drops an entry by name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Garletor.AppStoreIntegration.Model;

using PluginState = Garletor.AppStoreIntegration.PluginState;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IPluginManagementService
    {
        List<PluginPackageInfo> InstalledPluginsPackageInfo { get; set; }

        string BuildPluginFilePath(bool isPlugin, string pluginName, string fileName);

        string GetNormalizedFileName(string fileName);

        string NormalizeName(string pluginName);

        void RemoveInstalledPluginInfo(string pluginName);

        Task SavePluginAsync(string localPath, byte[] pluginContent);

        Task SavePrivatePluginFromLocalFilePathAsync(string networkFilePath, string localPath);

        void DeletePlugin(string pluginPath);

        void RefreshService();
    }
}
