/*
 * Keeps the app store's plugin lists: it fetches the catalogue from the official store and any
 * checked private repositories, merges it with the locally installed packages, and publishes the
 * results as properties and events. RefreshService is the entry point and runs on settings
 * changes. It loads both sources, refreshes the management service, rebuilds InstalledPlugins and
 * fetches categories once, then raises PluginsListRefreshed and UpdatesRefreshed. Install, update
 * and delete requests come back from each plugin's command manager and go to the installer
 * service, then the installed list is rebuilt. The two loaded flags and the pending-error flag are
 * shared between loading and ValidateLoadStatus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using SharpCompress;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Threading;

namespace Garletor.AppStoreIntegration.Service
{
    public class PluginService : IPluginService, IDisposable
    {
        /// <summary>
        /// Built in the constructor from the same dependencies this service receives, so installs
        /// go through the same repository connecter, management service and message service.
        /// </summary>
        private readonly PluginInstallerService _pluginInstallerService;
        private readonly IJoinableTaskFactory _joinableTaskFactory;
        private readonly IPluginManagementService _pluginManagementService;
        private readonly IRepositoryConnecter _repositoryConnecter;
        private readonly ISettingsService _settingsService;
        private readonly ILogger<PluginService> _log;
        private readonly IServiceUtils _serviceUtils;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IMessageService _messageService;
        /// <summary>
        /// Both loaded flags are set to true when their load starts and set to false on a fetch
        /// error; ValidateLoadStatus reads them.
        /// </summary>
        private bool _isOfficialAppStoreLoaded;
        private bool _isPrivateAppStoreLoaded;
        public List<CategoryDetails> Categories { get; private set; } = [];
        /// <summary>
        /// Set by RefreshService and cleared once ValidateLoadStatus has shown an error, so each
        /// refresh reports a load failure at most once.
        /// </summary>
        private bool _shouldShowLoadError = false;

        public PluginService(ISettingsService settingsService, IMessageService messageService, ILoggerFactory log,
                             IPluginManagementService pluginManagementService, IRepositoryConnecter repositoryConnecter,
                             IServiceUtils serviceUtils, IJoinableTaskFactory joinableTaskFactory)
        {
            _settingsService = settingsService;
            _joinableTaskFactory = joinableTaskFactory;
            _pluginManagementService = pluginManagementService;
            _repositoryConnecter = repositoryConnecter;
            _serviceUtils = serviceUtils;
            _messageService = messageService;
            _loggerFactory = log;
            _log = _loggerFactory.CreateLogger<PluginService>();
            _pluginInstallerService = new PluginInstallerService(pluginManagementService, repositoryConnecter, messageService, log);
            // Every repository settings change reloads everything; Dispose removes this handler
            // again.
            _settingsService.RepositorySettingsOptionsRaised += RefreshService;
        }

        /// <summary>
        /// Null until the first load; each load replaces these lists with new ones.
        /// </summary>
        public List<Plugin> OfficialPlugins { get; private set; }
        public List<Plugin> PrivatePlugins { get; private set; }
        public ObservableCollection<Plugin> PluginsFromAllEnabledLocations { get; private set; }
        public ObservableCollection<Plugin> InstalledPlugins { get; private set; }

        public event EventHandler UpdatesRefreshed;
        public event EventHandler PluginsListRefreshed;

        /// <summary>
        /// Does nothing unless a refresh happened since the last report and at least one source
        /// failed. Both sources failing gives the combined message; otherwise the message names the
        /// failed source. For example, official loaded and private failed leads to the
        /// private-store message.
        /// </summary>
        public void ValidateLoadStatus()
        {
            if (!_shouldShowLoadError || (_isOfficialAppStoreLoaded && _isPrivateAppStoreLoaded))
            {
                return;
            }

            var messageToShow = string.Empty;

            if (!_isOfficialAppStoreLoaded && !_isPrivateAppStoreLoaded)
            {
                messageToShow = StringResources.PluginLoadingError_Multiple;
            }
            else if (!_isOfficialAppStoreLoaded)
            {
                messageToShow = StringResources.PluginLoadingError_PublicAppStore;
            }
            else
            {
                messageToShow = StringResources.PluginLoadingError_PrivateAppStore;
            }

            _messageService.ShowError(messageToShow);
            // Cleared only after an error is shown, so a later call stays silent until
            // RefreshService runs again.
            _shouldShowLoadError = false;
        }


        public void Dispose()
        {
            _settingsService.RepositorySettingsOptionsRaised -= RefreshService;
            GC.SuppressFinalize(obj: this);
        }

        public async Task InstallPluginAsync(object sender, PluginEventArgs e)
        {
            var plugin = e.Plugin;
            await _pluginInstallerService.InstallPluginAsync(plugin);
            // The installed list is rebuilt after the installer finishes, so InstalledPlugins
            // reflects the new state. Downloading does not change installed packages and has no
            // such refresh.
            RefreshInstalledPlugins();
        }

        public async Task UpdatePluginAsync(object sender, PluginEventArgs e)
        {
            var plugin = e.Plugin;
            await _pluginInstallerService.UpdatePluginAsync(plugin);
            RefreshInstalledPlugins();
        }

        public async Task DownloadPluginAsync(object sender, PluginEventArgs e)
        {
            var plugin = e.Plugin;
            await _pluginInstallerService.DownloadPluginAsync(plugin);
        }

        public void DeletePlugin(object sender, PluginEventArgs e)
        {
            var plugin = e.Plugin;
            _pluginInstallerService.DeletePlugin(plugin);
            RefreshInstalledPlugins();
        }

        public void RefreshInstalledPlugins()
        {
            InitializeInstalledPlugins();
        }

        public void RefreshService()
        {
            _shouldShowLoadError = true;
            // Runs the async load through the joinable task factory's Run, which blocks the caller
            // until the whole reload has finished.
            _joinableTaskFactory.Run(asyncMethod: LoadPluginsAsync);
        }

        /// <summary>
        /// Loads the plugins from all enabled locations, refreshes the installed plugins and the categories.
        /// </summary>
        private async Task LoadPluginsAsync()
        {
            var settings = _settingsService.LoadSettings();

            await GetPluginsFromEnabledLocationsAsync(settings);
            // The management service is refreshed before InitializeInstalledPlugins, because that
            // method reads its InstalledPluginsPackageInfo.
            _pluginManagementService.RefreshService();
            InitializeInstalledPlugins();
            await LoadCategoriesAsync();
            
            PluginsListRefreshed?.Invoke(this, EventArgs.Empty);

            // Both events fire after the lists and categories are in place, so handlers see the
            // new data.
            UpdatesRefreshed?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeInstalledPlugins()
        {
            // Created on first use only; the method's last line replaces it with a fresh
            // collection anyway.
            InstalledPlugins ??= [];

            // A null package list is treated as empty, and with no packages the list is rebuilt
            // from the catalogue entries alone.
            var installedPluginsPackageInfo = _pluginManagementService.InstalledPluginsPackageInfo ?? [];

            // Get available compatible plugins dictionary, where the dictionary key represents the plugin name and a list of plugins as the dictionary value.
            // The idea is to store all the plugins with the same name from different locations (official, private) so that the most appropriate one whether installed/deleted or a matching version, etc. can be shown as an installed plugin.
            var availableCompatiblePluginsDictionary = GetAvailableCompatiblePlugins();

            var installedPlugins = new List<Plugin>();
            foreach (var installedPluginPackage in installedPluginsPackageInfo)
            {
                // The lookup is by exact package name. A package whose name has no catalogue group
                // gets a Plugin built from the package alone.
                var exsitingSimilarPluginEntries = availableCompatiblePluginsDictionary.TryGetValue(installedPluginPackage.PluginName, out var currentCorrespondingPlugins);

                // If any catalogue entry with this name is marked deleted, the remaining entries
                // are reset to the default state and the package is left out of the installed
                // list. Its group also stays in the dictionary, and the second loop skips it for
                // the same reason.
                var isPluginMarkedForDeleting = exsitingSimilarPluginEntries &&
                                                currentCorrespondingPlugins.Any(plugin => plugin.HasBeenDeleted);

                // Refresh and reset the states of the plugins
                if (isPluginMarkedForDeleting)
                {
                    currentCorrespondingPlugins
                        .Where(plugin => !plugin.HasBeenDeleted)
                        .ForEach(plugin=>plugin. UpdatePluginState(PluginState.Default));
                    continue;
                }


                // Add the plugin if the plugin hasn't been deleted locally or corresponding plugins doesn't exist
                var installedPlugin = exsitingSimilarPluginEntries
                                          ? FindMatchingPlugin(installedPluginPackage, currentCorrespondingPlugins)
                                          : new Plugin(installedPluginPackage);

                // The chosen catalogue entry takes the real installed package as its manifest,
                // whatever version that entry lists.
                installedPlugin.PluginManifest = installedPluginPackage;
                installedPlugins.Add(installedPlugin);

                // Removing the name means the second loop only sees groups with no installed
                // package. A second package with the same name then misses the lookup and gets its
                // own package-only Plugin.
                availableCompatiblePluginsDictionary.Remove(installedPluginPackage.PluginName);

                // Only null when the name had no catalogue group, which is the package-only case
                // above.
                if (currentCorrespondingPlugins is null)
                {
                    continue;
                }

                // Every other entry with the same name, official or private, is marked Duplicated
                // so that only the chosen entry stands for this plugin.
                foreach (var plugin in currentCorrespondingPlugins)
                {
                    if (installedPlugin == plugin)
                    {
                        continue;
                    }

                    plugin.UpdatePluginState(PluginState.Duplicated);
                }
            }


            // Add the remaining plugins that have been installed but are not listed among the installed packages
            foreach (var pluginEntry in availableCompatiblePluginsDictionary)
            {
                // Groups reaching this loop matched no installed package name, or matched one but
                // hold a deleted entry and are skipped just below.
                var pluginName = pluginEntry.Key;
                var currentCorrespondingPlugins = pluginEntry.Value;

                var isPluginMarkedForDeleting = currentCorrespondingPlugins.Any(plugin => plugin.HasBeenDeleted);
                if (isPluginMarkedForDeleting)
                {
                    continue;
                }

                // Uses the first entry flagged as installed. Official entries come first in each
                // group, so an installed official entry wins over a private one.
                var usedToBeInstalledPlugin = currentCorrespondingPlugins.First(plugin => plugin.HasBeenInstalled);

                // No package exists for this plugin, so a manifest is built from the catalogue
                // entry, with the file path the management service would use for it.
                var usedToBeInstalledPluginManifest = new PluginPackageInfo(usedToBeInstalledPlugin)
                {
                    PluginFilePath = _pluginManagementService.BuildPluginFilePath(usedToBeInstalledPlugin.IsPlugin, usedToBeInstalledPlugin.Name, pluginName)
                };

                var artificialPlugin =
                    FindMatchingPlugin(usedToBeInstalledPluginManifest, currentCorrespondingPlugins);

                // The manifest is set after matching, so the entry keeps the manifest built above
                // rather than a package's.
                artificialPlugin.PluginManifest = usedToBeInstalledPluginManifest;

                installedPlugins.Add(artificialPlugin);
                foreach (var plugin in currentCorrespondingPlugins)
                {
                    if (artificialPlugin == plugin)
                    {
                        continue;
                    }

                    plugin.UpdatePluginState(PluginState.Duplicated);
                }
            }

            //move updatable plugins to the top.
            var organizedPluginList = new ObservableCollection<Plugin>();

            // Sort order is first IsArtificial false before true, then entries that can be updated
            // before those that cannot, then name. For example, non-artificial updatable "B" comes
            // before non-artificial "A" that cannot be updated, and both come before any
            // artificial entry.
            foreach (var p in installedPlugins.OrderBy(plugin => plugin.IsArtificial).
                             ThenBy(plugin => !plugin.CanBeUpdated).ThenBy(plugin => plugin.Name))
                organizedPluginList.Add(p);
            InstalledPlugins = organizedPluginList;
        }


        /// <summary>
        /// Finds the best matching plugin based on priority.
        /// </summary>
        /// <example>
        /// If there are three plugins (a legacy, a 1.2.1.14, and a 1.2.1.16 (latest)) deleted
        /// and a 1.2.1.15 is installed, it will choose the 1.2.1.15 over the others (the 1.2.1.16 is latest but was deleted)
        /// </example>
        /// <returns>Returns a plugin in this order of priority. </returns>
        /// <returns>Returns a plugin that has already been installed.</returns>
        /// <returns>Returns a plugin that could be later updated that is, its version is higher than the one installed.</returns>
        /// <returns>Returns a plugin with a matching version.</returns>
        /// <returns>Returns a plugin that is in the official repository.</returns>
        /// <returns>Returns any remaining plugin (or fallback).</returns>
        private Plugin FindMatchingPlugin(PluginPackageInfo pluginPackageInfo,
                                          List<Plugin> currentCorrespondingPlugins)
        {
            // Each test runs only if the one before found nothing. Groups from
            // GetAvailableCompatiblePlugins list official entries first, so ties go to the
            // official entry. For example, with package version 2.0, nothing installed, official
            // latest 2.1 and private latest 2.0, the official 2.1 is returned as updatable. The
            // final First throws on an empty list.
            return
                currentCorrespondingPlugins.FirstOrDefault(plugin => plugin.HasBeenInstalled) ??
                currentCorrespondingPlugins.FirstOrDefault(plugin => plugin.LatestVersion.Version > pluginPackageInfo.Version) ??
                currentCorrespondingPlugins.FirstOrDefault(plugin => plugin.Versions.Any(version => version.VersionNumber.Equals(pluginPackageInfo.VersionToString))) ??
                currentCorrespondingPlugins.FirstOrDefault(plugin => plugin.Repository != null && plugin.Repository.IsOfficialRepository) ??
                currentCorrespondingPlugins.First();
        }

        /// <summary>
        /// Groups the merged catalogue by plugin name and returns a new dictionary on each call.
        /// The callers change this dictionary, for example by removing names.
        /// </summary>
        public Dictionary<string, List<Plugin>> GetAvailableCompatiblePlugins()
        {
            var installedPluginsInfoPackages = _pluginManagementService.InstalledPluginsPackageInfo ?? [];

            // A name group is kept if any installed package shares its name, or if any entry in
            // the group is installed; the second condition does not depend on the packages, so it
            // applies even when no package exists.
            return PluginsFromAllEnabledLocations.GroupBy(plugin => plugin.Name)
                                                 .Where(pluginGroup =>
                                                        installedPluginsInfoPackages.Any(installedPlugin =>
                                                            string.Equals(installedPlugin.PluginName, pluginGroup.Key))
                                                        || pluginGroup.Any(plugin => plugin.HasBeenInstalled)
                                                 )
                                                 .ToDictionary(pluginGroup => pluginGroup.Key,
                                                               pluginGroup => pluginGroup.OrderBy(plugin => !plugin.Repository.IsOfficialRepository).ToList()
                                                 );
        }

        /// <summary>
        /// Both lists are reset before loading, so a failed source leaves its list empty and does
        /// not keep old entries.
        /// </summary>
        private async Task GetPluginsFromEnabledLocationsAsync(Settings settings)
        {
            OfficialPlugins = [];
            PrivatePlugins = [];


            // Official entries load first, and the private repositories follow one by one.
            await LoadOfficialPluginsAsync(settings);
            await LoadPrivatePluginsAsync(settings);

            var pluginsFromAllLocations = new ObservableCollection<Plugin>();
            // Union drops entries that are equal under Plugin's equality and keeps the first one,
            // so official entries come before private ones in the merged collection.
            foreach (var plugin in OfficialPlugins.Union(PrivatePlugins))
            {
                // Only non-plugin entries can count as downloaded: any file named after the entry
                // with some extension in the external apps folder counts. For example, "Foo"
                // matches "Foo.zip", and DownloadedLocation takes the first match.
                plugin.IsDownloaded = !plugin.IsPlugin && Directory.Exists(settings.ExternalAppsDownloadFolder) &&
                                      Directory.GetFiles(settings.ExternalAppsDownloadFolder, plugin.Name + ".*").Length > 0;
                if (plugin.IsDownloaded)
                {
                    plugin.DownloadedLocation = Directory.GetFiles(settings.ExternalAppsDownloadFolder, plugin.Name + ".*").First();
                }

                // The handler is removed before it is added, so a plugin object that goes through
                // several loads is still subscribed only once.
                plugin.PluginCommandManager.InstallPluginCommandRaised -= InstallPluginAsync;
                plugin.PluginCommandManager.InstallPluginCommandRaised += InstallPluginAsync;

                plugin.PluginCommandManager.DownloadPluginCommandRaised -= DownloadPluginAsync;
                plugin.PluginCommandManager.DownloadPluginCommandRaised += DownloadPluginAsync;

                plugin.PluginCommandManager.UpdatePluginCommandRaised -= UpdatePluginAsync;
                plugin.PluginCommandManager.UpdatePluginCommandRaised += UpdatePluginAsync;

                plugin.PluginCommandManager.DeletePluginCommandRaised -= DeletePlugin;
                plugin.PluginCommandManager.DeletePluginCommandRaised += DeletePlugin;

                plugin.PluginCommandManager.SetUpLogger(_loggerFactory.CreateLogger<PluginCommandManager>(), _messageService);

                pluginsFromAllLocations.Add(plugin);
            }

            // Assigned only after the whole collection is built, so readers never see a
            // half-filled collection.
            PluginsFromAllEnabledLocations = pluginsFromAllLocations;
        }

        private async Task LoadOfficialPluginsAsync(Settings settings)
        {
            // An unchecked official store counts as loaded, so turning it off never produces a
            // load error.
            _isOfficialAppStoreLoaded = true;
            if (!settings.IsAppStoreRepositoryChecked)
            {
                return;
            }

            try
            {
                var pluginsFromAppStoreRepository =
                    await _repositoryConnecter.GetPluginsFromRepositoryAsync(_serviceUtils.GetAllPluginsUrl());

                var officialRepo = new PluginRepository
                {
                    Name = "OfficialAppStore",
                    DisplayName = "Official",
                    IsOfficialRepository = true
                };

                // All official entries share one repository object marked official, and the
                // grouping and matching rely on that mark.
                pluginsFromAppStoreRepository.ForEach(plugin => plugin.Repository = officialRepo);

                OfficialPlugins.AddRange(pluginsFromAppStoreRepository);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "Error loading official plugins");
                _isOfficialAppStoreLoaded = false;
            }
        }

        private async Task LoadPrivatePluginsAsync(Settings settings)
        {
            _isPrivateAppStoreLoaded = true;
            if (!settings.IsPrivateRepositoryChecked)
            {
                return;
            }

            // Only repositories that are checked and have a non-empty URL are fetched.
            var privateRepositories = settings.PrivateRepositoryList
                                              .Where(repo => !string.IsNullOrEmpty(repo.Url) && repo.IsChecked);

            foreach (var privateRepository in privateRepositories)
            {
                // Each repository has its own try block, so one failing repository does not stop
                // the others from loading. Any failure leaves the private flag false for this
                // load, even if later repositories succeed.
                try
                {
                    var pluginsFromPrivateRepository =
                        await _repositoryConnecter.GetPluginsFromRepositoryAsync(privateRepository.Url);

                    var repo = new PluginRepository
                    {
                        Name = privateRepository.Name,
                        DisplayName = privateRepository.Name,
                        IsOfficialRepository = false
                    };

                    // The repository's name is used for both the name and the display name, and
                    // its entries are marked non-official.
                    pluginsFromPrivateRepository.ForEach(plugin => plugin.Repository = repo);

                    PrivatePlugins.AddRange(pluginsFromPrivateRepository);
                }
                catch (Exception ex)
                {
                    _log.LogError(ex, "Error loading private plugins");
                    _isPrivateAppStoreLoaded = false;
                }
            }
        }

        private async Task LoadCategoriesAsync()
        {
            // Categories are fetched once and then kept across refreshes. An empty result is
            // fetched again on the next load.
            if (Categories != null && Categories.Any())
            {
                return;
            }

            Categories = await _repositoryConnecter.GetCategoriesAsync();
        }
    }
}
