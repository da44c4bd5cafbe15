/*
 * Installs, updates, downloads and deletes app store plugins for a Plugin model, catching failures
 * and turning them into a log entry plus a warning dialog. The three download-style operations
 * share HandlePluginOperationAsync, which clears duplicates through the plugin management service
 * and fetches the package through the repository connecter. It then saves the package to a path
 * built by the management service, and only after that sets the plugin's new state. Delete removes
 * the plugin file and its installed record before marking the plugin Deleted.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Response;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform.Services;

namespace Garletor.AppStoreIntegration.Service
{
    public class PluginInstallerService : IPluginInstallerService
    {
        private readonly IPluginManagementService _pluginManagementService;
        private readonly IMessageService _messageService;
        private readonly ILogger<PluginInstallerService> _log;
        private readonly IRepositoryConnecter _repositoryConnecter;

        public PluginInstallerService(IPluginManagementService pluginManagementService,
            IRepositoryConnecter repositoryConnecter,
            IMessageService messageService, ILoggerFactory log)
        {
            _pluginManagementService = pluginManagementService;
            _repositoryConnecter = repositoryConnecter;
            _messageService = messageService;
            _log = log.CreateLogger<PluginInstallerService>();
        }

        /// <summary>
        /// Install, Update and Download differ only in the state recorded after a successful
        /// download.
        /// </summary>
        public async Task InstallPluginAsync(Plugin plugin)
        {
            await HandlePluginOperationAsync(plugin, PluginState.Installed);
        }

        public async Task UpdatePluginAsync(Plugin plugin)
        {
            await HandlePluginOperationAsync(plugin, PluginState.Updated);
        }

        public async Task DownloadPluginAsync(Plugin plugin)
        {
            await HandlePluginOperationAsync(plugin, PluginState.Downloaded);
        }

        public void DeletePlugin(Plugin plugin)
        {
            try
            {
                // File.Exists returns false for a null path, so a plugin without a manifest skips
                // the file deletion, but its record is still removed and its state still set to
                // Deleted.
                if (File.Exists(plugin.PluginManifest?.PluginFilePath))
                {
                    File.Delete(plugin.PluginManifest.PluginFilePath);
                }

                _pluginManagementService.RemoveInstalledPluginInfo(plugin.Name);
                plugin.UpdatePluginState(PluginState.Deleted);
            }
            catch (Exception ex)
            {
                LogAndShowError(ex, plugin);
            }
        }

        /// <summary>
        /// The new state is set only when nothing threw. When LatestVersion is null,
        /// DownloadAppAsync returns without downloading and the state is still updated.
        /// </summary>
        private async Task HandlePluginOperationAsync(Plugin plugin, PluginState newState)
        {
            try
            {
                _pluginManagementService.RemovePluginDuplicates(plugin);
                await DownloadAppAsync(plugin);
                plugin.UpdatePluginState(newState);
            }
            catch (Exception ex)
            {
                LogAndShowError(ex, plugin);
            }
        }

        private void LogAndShowError(Exception ex, Plugin plugin)
        {
            // A StudioOfflineException, as thrown by OfflineConnectivityHandler when connectivity
            // is Offline, gets the fixed cannot-reach-store text; any other exception shows its
            // own message.
            var errorMessage = ex is Desktop.Platform.StudioOfflineException
                ? StringResources.CannotReachAppStore
                : ex.Message;
            // GetCurrentMethod here resolves to LogAndShowError itself, so that name is what the
            // log entry carries, not the failing operation.
            _log.LogError(ex, MethodBase.GetCurrentMethod()?.Name ?? "");
            _messageService.ShowWarning($"Operation failed for {plugin.Name}.\n{errorMessage}");
        }

        /// <summary>
        /// Downloads the 3rd party plugin and saves it
        /// </summary>
        /// <param name="plugin">Plugin model to download.</param>
        public async Task DownloadAppAsync(Plugin plugin)
        {
            // Because this method is public and has no catch, callers that use it directly receive
            // any exception from the download or save.
            if (plugin.LatestVersion is null) return;
            await DownloadPluginFromAppStoreAsync(plugin);
        }

        /// <summary>
        /// Downloads the AppStore plugin and saves it.
        /// </summary>
        /// <param name="plugin">Plugin model to download</param>
        /// <exception cref="ArgumentNullException">Exception if filename is empty</exception>
        /// <exception cref="HttpRequestException">Exception if content is empty</exception>
        private async Task DownloadPluginFromAppStoreAsync(Plugin plugin)
        {
            var isPlugin = plugin.IsPlugin;
            var pluginName = plugin.Name;
            var downloadUrl = plugin.DownloadUrl;

            var downloadResponse = await _repositoryConnecter.DownloadPluginFromAppStoreAsync(pluginName, downloadUrl);
            // A null response and a null or empty file name both end here, before the name is
            // normalized.
            if (string.IsNullOrEmpty(downloadResponse?.FileName))
            {
                throw new ArgumentNullException(StringResources.CouldNotGetTheFileNameFromContentDisposition);
            }

            downloadResponse.FileName = _pluginManagementService.GetNormalizedFileName(downloadResponse.FileName);

            // The whole response is checked again after the file name is normalized; a failure is
            // reported as PluginNotFound through HttpRequestException.
            if (DownloadResponse.IsNullOrEmpty(downloadResponse))
            {
                throw new HttpRequestException(StringResources.PluginNotFound);
            }

            // Compose file path
            var filePath = _pluginManagementService.BuildPluginFilePath(isPlugin, pluginName,
                downloadResponse.FileName);
            // The target path depends on IsPlugin, the plugin name and the normalized file name,
            // all read before the download started.
            await _pluginManagementService.SavePluginAsync(filePath, downloadResponse.RawData);
        }
    }
}
