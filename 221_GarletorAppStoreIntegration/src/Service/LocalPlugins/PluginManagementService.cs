/*
 * Tracks installed third-party plugin packages and manages their package files on disk.
 * RefreshService reads descriptors from the static plugin registry into
 * InstalledPluginsPackageInfo, using LocatePluginFilePath to find each package file and the
 * locator's invalid list to set IsSigned. SavePluginAsync and
 * SavePrivatePluginFromLocalFilePathAsync write packages through the injected IFile and
 * IDirectory. RemovePluginDuplicates scans three special folders and deletes packages that match a
 * plugin by file name or manifest name. Paths combine the studio version's package folder with a
 * special folder, a PluginDirectory base path or the base path stored through ISettingsService.
 */
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.PackageSupport;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Versioning;

namespace Garletor.AppStoreIntegration.Service.LocalPlugins
{
    public class PluginManagementService : IPluginManagementService
    {
        /// <summary>
        /// RefreshService replaces this with a new list, so a reference taken before a refresh
        /// keeps the old contents. RemoveInstalledPluginInfo edits the current list in place.
        /// </summary>
        public List<PluginPackageInfo> InstalledPluginsPackageInfo { get; set; } = new List<PluginPackageInfo>();

        private readonly ILogger _log;
        private readonly IFile _file;
        private readonly IDirectory _directory;
        private readonly ISettingsService _settingsService;
        private readonly StudioVersion _currentStudioVersion;

        /// <summary>
        /// Folders searched by RemovePluginDuplicates. Each is combined with the version's plugin
        /// package path, so one call can remove copies from the roaming, local and machine-wide
        /// locations.
        /// </summary>
        private readonly List<Environment.SpecialFolder> _pluginFolderLocations =
            new List<Environment.SpecialFolder>(3)
            {
                Environment.SpecialFolder.ApplicationData,
                Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolder.CommonApplicationData
            };

        public PluginManagementService(IFile file,
            IDirectory directory,
            ILoggerFactory logger,
            StudioVersion studioVersion,
            ISettingsService settingsService)
        {
            _file = file;
            _directory = directory;
            _settingsService = settingsService;
            _currentStudioVersion = studioVersion;
            _log = logger.CreateLogger<PluginManagementService>();
            // Fills InstalledPluginsPackageInfo at construction. If the registry is not yet
            // available, the list stays empty until RefreshService is called again.
            RefreshService();
        }

        public void RefreshService()
        {
            try
            {
                if (StudioPluginManager.PluginRegistry == null)
                {
                    return;
                }

                InstalledPluginsPackageInfo = new List<PluginPackageInfo>();
                var validatingPluginLocator = StudioPluginManager.PluginRegistry.PluginLocator as IValidatingPluginLocator;

                var availablePlugins = validatingPluginLocator.GetPluginDescriptors();
                var invalidPlugins = validatingPluginLocator.InvalidDescriptors;

                foreach (var availablePlugin in availablePlugins)
                {
                    if (availablePlugin is IThirdPartyPluginDescriptor thirdPartyPluginDescriptor)
                    {
                        // The manifest's parent folder name is used as the package file name,
                        // which LocatePluginFilePath then looks for in each plugin directory.
                        var pluginInfo = Directory.GetParent(thirdPartyPluginDescriptor.ThirdPartyManifestFilePath).Name;

                        // IsSigned is true only when the invalid list exists and lacks this
                        // descriptor. A null invalid list gives null == false, which evaluates to
                        // false.
                        var packageInfo = new PluginPackageInfo(thirdPartyPluginDescriptor)
                        {
                            PluginFilePath = LocatePluginFilePath(pluginInfo),
                            IsSigned = invalidPlugins?.Contains(availablePlugin) == false
                        };

                        InstalledPluginsPackageInfo.Add(packageInfo);
                    }
                }            
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed, so the list keeps whatever entries were added
                // before the exception.
                _log.LogError(e, MethodBase.GetCurrentMethod()?.Name);
            }
        }

        public void RemovePluginDuplicates(Plugin plugin)
        {
            foreach (var folderLocation in _pluginFolderLocations)
            {
                DeleteAlreadyExistingPackages(folderLocation, plugin);
            }
        }

        private void DeleteAlreadyExistingPackages(Environment.SpecialFolder pluginFolderLocation, Plugin plugin)
        {
            var applicationFolder = Path.Combine(Environment.GetFolderPath(pluginFolderLocation), _currentStudioVersion.PluginPackagePath);
            if (!_directory.Exists(applicationFolder))
            {
                return;
            }

            foreach (var pluginFilepath in _directory.GetFiles(applicationFolder))
            {
                // Files that cannot be opened as packages are skipped, not deleted.
                if (!TryGetPackageInfo(pluginFilepath, out var manifest))
                {
                    continue;
                }

                // Either name match deletes the file. Both comparisons are ordinal and
                // case-sensitive, so "MyPlugin" does not match "myplugin".
                if (Path.GetFileNameWithoutExtension(pluginFilepath) == plugin.Name || manifest.PlugInName == plugin.Name)
                {
                    DeletePlugin(pluginFilepath);
                }
            }
        }

        private static bool TryGetPackageInfo(string pluginFilepath, out PackageManifest manifest)
        {
            try
            {
                // The package is opened read-only and closed at once, because only the manifest is
                // needed. Any exception, such as a file that is not a package, yields false with a
                // null manifest.
                var pluginPackage = new PluginPackage(pluginFilepath, FileAccess.Read);
                manifest = pluginPackage.PackageManifest;
                pluginPackage.Close();
                return true;
            }
            catch
            {
                manifest = null;
                return false;
            }
        }

        public string BuildPluginFilePath(bool isPlugin, string pluginName, string fileName)
        {
            var settings = _settingsService.LoadSettings();
            var info = settings.PluginDirectoryInfo;
            var pluginBasePath = info.BasePath;
            var pluginPackagePath = _currentStudioVersion.PluginPackagePath;
            var appDataProgramsPath = Path.Combine(pluginBasePath, pluginPackagePath);

            // Path.GetFileName drops any directory part of the name, so a fileName of
            // "tools/app.zip" is placed as "app.zip" directly in the download folder.
            return isPlugin
                ? Path.Combine(appDataProgramsPath, Path.GetFileName($"{pluginName}.sdlplugin"))
                : Path.Combine(settings.ExternalAppsDownloadFolder, Path.GetFileName(fileName));
        }

        public string LocatePluginFilePath(string pluginFileName)
        {
            var pluginPackagePath = _currentStudioVersion.PluginPackagePath;

            // Tries each PluginDirectory value in enum order and returns the first path where the
            // package file exists.
            foreach (PluginDirectory pluginDirectory in Enum.GetValues(typeof(PluginDirectory)))
            {
                var pluginDirectoryInfo = new PluginDirectoryInfo(pluginDirectory);
                var appData = pluginDirectoryInfo.BasePath;

                var pluginFilePath = Path.Combine(appData, pluginPackagePath, $"{pluginFileName}.sdlplugin");
                if (File.Exists(pluginFilePath))
                {
                    return pluginFilePath;
                }
            }

            // When no directory holds the file, the result is the package folder under the
            // settings' base path, with no file name appended.
            var settings = _settingsService.LoadSettings();
            var roamingPath = Path.Combine(settings.PluginDirectoryInfo.BasePath, pluginPackagePath);
            return roamingPath;
        }

        public void RemoveInstalledPluginInfo(string pluginName)
        {
            // Matching is case-sensitive and removes only the first matching entry. An unknown
            // name leaves the list unchanged.
            var pluginToRemove = InstalledPluginsPackageInfo.FirstOrDefault(p => p.PluginName.Equals(pluginName));
            if (pluginToRemove == null)
            {
                return;
            }

            InstalledPluginsPackageInfo.Remove(pluginToRemove);
        }

        public string GetNormalizedFileName(string fileName)
        {
            // Every character from Path.GetInvalidPathChars is stripped in turn. A null name stays
            // null because of the ?. call.
            var regexPattern = Path.GetInvalidPathChars();
            foreach (var illegalCharacter in regexPattern)
            {
                fileName = fileName?.Replace(illegalCharacter.ToString(), string.Empty);
            }

            return fileName;
        }

        public async Task SavePrivatePluginFromLocalFilePathAsync(string networkFilePath, string localPath)
        {
            try
            {
                // The copy runs on a separate task and overwrites any existing file at localPath.
                // Failures are logged, not rethrown, so the returned task completes normally even
                // when the copy fails.
                await Task.Factory.StartNew(() =>
                {
                    _file.Copy(networkFilePath, localPath, true);
                });
                
            }
            catch (Exception ex)
            {
                _log.LogError(ex, MethodBase.GetCurrentMethod()?.Name ?? "");
            }
        }

        public void DeletePlugin(string pluginPath)
        {
            if (_file.Exists(pluginPath))
            {
                _file.Delete(pluginPath);
            }
        }

        public async Task SavePluginAsync(string localPath, byte[] pluginContent)
        {
            try
            {
                // Any existing file is removed and the target folder is created first, so the new
                // bytes never mix with an old package. Errors at any step are logged under the
                // fixed name SavePlugin.
                DeletePlugin(localPath);
                _directory.CreateDirectory(Path.GetDirectoryName(localPath));

                await _file.CopyToAsync(new MemoryStream(pluginContent), localPath);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "SavePlugin");
            }
        }
    }
}
