/*
 * Downloads, updates and deletes app store plugins, and turns each outcome into either a plugin
 * state change or a logged warning. Install and download share one path: DownloadAppAsync fetches
 * the package through the repository connector, normalizes its file name and saves it through the
 * plugin management service, and then the plugin's state is set. Update runs the same download but
 * first moves the existing package file to a temporary backup. Delete removes the file and the
 * installed-plugin record. Every public operation except DownloadAppAsync catches its own
 * exceptions and reports them through LogAndShowError instead of rethrowing.
 */
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Response;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.Service
{
    public class PluginInstallerService
    {
        private readonly IPluginManagementService _pluginManagementService;
        private readonly IMessageService _messageService;
        private readonly ILogger<PluginInstallerService> _log;
        private readonly IRepositoryConnecter _repositoryConnecter;

        /// <summary>
        /// The logger is created from the factory, so its category is this class.
        /// </summary>
        public PluginInstallerService(IPluginManagementService pluginManagementService, IRepositoryConnecter repositoryConnecter, IMessageService messageService, ILoggerFactory log)
        {
            _pluginManagementService = pluginManagementService;
            _repositoryConnecter = repositoryConnecter;
            _messageService = messageService;
            _log = log.CreateLogger<PluginInstallerService>();
        }

        public async Task InstallPluginAsync(Plugin plugin)
        {
            await HandlePluginOperationAsync(plugin, PluginState.Installed);
        }

        public async Task UpdatePluginAsync(Plugin plugin)
        {
            // The existing package file is removed before downloading so the new version replaces
            // it; if the download then fails, the old file is put back and the state stays
            // unchanged.
            var pluginFilePath = plugin.PluginManifest?.PluginFilePath;
            string backupPath = null;
            try
            {
                // A backup is taken only when a newer version exists and the file is present. With
                // a null LatestVersion nothing is downloaded, yet the state below still becomes
                // Updated.
                if (plugin.LatestVersion != null && File.Exists(pluginFilePath))
                {
                    // GetTempFileName already creates an empty file at that path, so the copy must
                    // be allowed to overwrite it.
                    backupPath = Path.GetTempFileName();
                    File.Copy(pluginFilePath, backupPath, true);
                    File.Delete(pluginFilePath);
                }
                await DownloadAppAsync(plugin);
                plugin.UpdatePluginState(PluginState.Updated);
            }
            catch (Exception ex)
            {
                // The backup is restored only when one was taken and nothing now sits at the
                // original path, so a package the download already saved there is kept.
                if (backupPath != null && File.Exists(backupPath) && !File.Exists(pluginFilePath))
                {
                    File.Copy(backupPath, pluginFilePath);
                }
                LogAndShowError(ex, plugin);
            }
            finally
            {
                // Runs on both success and failure, so the temporary copy never outlives the call.
                if (backupPath != null)
                {
                    File.Delete(backupPath);
                }
            }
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
                // the file delete but still has its record removed and its state set to Deleted.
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

        private async Task HandlePluginOperationAsync(Plugin plugin, PluginState newState)
        {
            try
            {
                await DownloadAppAsync(plugin);
                // The state changes only after the download completes; if it throws, the previous
                // state is left as it was.
                plugin.UpdatePluginState(newState);
            }
            catch (Exception ex)
            {
                LogAndShowError(ex, plugin);
            }
        }

        private void LogAndShowError(Exception ex, Plugin plugin)
        {
            // Being offline is shown as a fixed app store message, and any other failure shows the
            // exception's own text.
            var walErrorMessage = ex is StudioOfflineException ? StringResources.CannotReachAppStore : ex.Message;

            // The log message is this method's name, "LogAndShowError", while the exception object
            // carries the details.
            _log.LogError(ex, MethodBase.GetCurrentMethod().Name);
            _messageService.ShowWarning($"Operation failed for {plugin.Name}.\n{walErrorMessage}");
        }

        public async Task DownloadAppAsync(Plugin plugin)
        {
            // Having no newer version means there is nothing to fetch. Returning without an error
            // lets callers still set the new state.
            if (plugin.LatestVersion == null)
            {
                return;
            }

            await DownloadPluginFromAppStoreAsync(plugin);
        }

        private async Task DownloadPluginFromAppStoreAsync(Plugin plugin)
        {
            var isPlugin = plugin.IsPlugin;
            var pluginName = plugin.Name;
            var downloadUrl = plugin.DownloadUrl;

            var response = await _repositoryConnecter.DownloadPluginFromAppStoreAsync(pluginName, downloadUrl);

            // This check runs before normalization. The exception reaches the user as a warning
            // through the callers' catch blocks.
            if (string.IsNullOrEmpty(response?.FileName))
            {
                throw new ArgumentNullException(StringResources.CouldNotGetTheFileNameFromContentDisposition);
            }

            response.FileName = _pluginManagementService.GetNormalizedFileName(response.FileName);

            // A second check on the whole response runs after the file name is normalized, and a
            // failure is reported as plugin not found.
            if (DownloadResponse.IsNullOrEmpty(response))
            {
                throw new HttpRequestException(StringResources.PluginNotFound);
            }

            // The save location depends on the plugin flag, the plugin name and the normalized
            // file name.
            var filePath = _pluginManagementService.BuildPluginFilePath(isPlugin, pluginName, response.FileName);
            await _pluginManagementService.SavePluginAsync(filePath, response.RawData);
        }
    }
}
