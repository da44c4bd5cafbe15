/*
 * Per-plug-in operations on a Plugin: a synchronous delete, and asynchronous install, update and
 * download that return Tasks.
 */
using Garletor.AppStoreIntegration.Model;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    public interface IPluginInstallerService
    {
        void DeletePlugin(Plugin plugin);

        Task InstallPluginAsync(Plugin plugin);

        Task UpdatePluginAsync(Plugin plugin);

        Task DownloadPluginAsync(Plugin plugin);
    }
}
