/*
 * Loads plugin catalogs from the official store and any enabled private repositories, merges them
 * with the installed packages into an ordered installed list, and handles the install, update,
 * download and delete commands that each catalog entry raises. A settings event or a call to
 * RefreshService queues a reload. Reloads run one after another, and each fetches catalogs,
 * rebuilds the installed list, loads categories if none are held yet and then raises
 * PluginsListRefreshed and UpdatesRefreshed. The loaders record per-source outcomes in flags,
 * which ValidateLoadStatus turns into one error message after a refresh.
 */
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.Service
{
	public class PluginService : IPluginService, IDisposable
	{
		private readonly IPluginInstallerService _pluginInstallerService;
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly IPluginManagementService _pluginManagementService;
		private readonly IRepositoryConnecter _repositoryConnecter;
		private readonly ISettingsService _settingsService;
		private readonly ILogger<PluginService> _log;
		private readonly IServiceUtils _serviceUtils;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IMessageService _messageService;
		/// <summary>
		/// Set by the loaders to record whether the last fetch from each source succeeded;
		/// ValidateLoadStatus reads them.
		/// </summary>
		private bool _isOfficialAppStoreLoaded;
		private bool _isPrivateAppStoreLoaded;
		/// <summary>
		/// Armed by RefreshService and cleared by ValidateLoadStatus, so errors are reported once
		/// after each refresh request.
		/// </summary>
		private bool _shouldShowLoadError;
		/// <summary>
		/// True until the first private load finishes; while true, every private repository is
		/// forced to load.
		/// </summary>
		private bool _initialLoading = true;
		/// <summary>
		/// Tail of the refresh chain; each RefreshService call waits for it before loading, so
		/// reloads started there run one after another.
		/// </summary>
		private Task _refreshTask = Task.CompletedTask;

		public ObservableCollection<Plugin> PluginsFromAllEnabledLocations { get; private set; } = new ObservableCollection<Plugin>();
		public List<CategoryDetails> Categories { get; private set; } = new List<CategoryDetails>();

		public PluginService(ISettingsService settingsService, IMessageService messageService, ILoggerFactory log, IPluginManagementService pluginManagementService,
			IRepositoryConnecter repositoryConnecter, IServiceUtils serviceUtils, IJoinableTaskFactory joinableTaskFactory,
			IPluginInstallerService pluginInstallerService)
		{
			_settingsService = settingsService;
			_joinableTaskFactory = joinableTaskFactory;
			_pluginManagementService = pluginManagementService;
			_repositoryConnecter = repositoryConnecter;
			_serviceUtils = serviceUtils;
			_messageService = messageService;
			_loggerFactory = log;
			_log = _loggerFactory.CreateLogger<PluginService>();
			_pluginInstallerService = pluginInstallerService;
			// Any repository settings change triggers a full reload; Dispose removes this handler.
			_settingsService.RepositorySettingsOptionsRaised += RefreshService;
		}

		public List<Plugin> OfficialPlugins { get; private set; }
		public List<Plugin> PrivatePlugins { get; private set; }
		public ObservableCollection<Plugin> InstalledPlugins { get; private set; }

		public event EventHandler UpdatesRefreshed;
		public event EventHandler PluginsListRefreshed;

		/// <summary>
		/// Shows one error naming the enabled source that failed. Example: with both sources
		/// checked, a failed private load alone gives PluginLoadingError_PrivateAppStore, and two
		/// failed loads give PluginLoadingError_Multiple.
		/// </summary>
		public void ValidateLoadStatus()
		{
			var isPublicRepoChecked = _settingsService.LoadSettings().IsAppStoreRepositoryChecked;
			var isPrivateRepoChecked = _settingsService.LoadSettings().IsPrivateRepositoryChecked;

			if (!_shouldShowLoadError || (_isOfficialAppStoreLoaded && _isPrivateAppStoreLoaded))
			{
				return;
			}

			var stringError = "";

			// With neither source checked, the NoRepo message is shown even though no fetch
			// failed.
			if (!isPublicRepoChecked && !isPrivateRepoChecked)
			{
				stringError = StringResources.PluginLoadingError_NoRepo;
			}
			else if (isPublicRepoChecked && !_isOfficialAppStoreLoaded && isPrivateRepoChecked && !_isPrivateAppStoreLoaded)
			{
				stringError = StringResources.PluginLoadingError_Multiple;
			}
			else if (isPublicRepoChecked && !_isOfficialAppStoreLoaded)
			{
				stringError = StringResources.PluginLoadingError_PublicAppStore;
			}
			else if (isPrivateRepoChecked && !_isPrivateAppStoreLoaded)
			{
				stringError = StringResources.PluginLoadingError_PrivateAppStore;
			}

			if (!string.IsNullOrEmpty(stringError))
			{
				_messageService.ShowError(stringError);
			}

			// Cleared even when no message was chosen, e.g. when only the official store is
			// checked and it loaded.
			_shouldShowLoadError = false;
		}

		public void Dispose()
		{
			_settingsService.RepositorySettingsOptionsRaised -= RefreshService;
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Install, update and delete rebuild InstalledPlugins afterwards from the catalog already
		/// in memory; download leaves it unchanged.
		/// </summary>
		public async Task InstallPluginAsync(object sender, PluginEventArgs e)
		{
			var plugin = e.Plugin;
			await _pluginInstallerService.InstallPluginAsync(plugin);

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

		/// <summary>
		/// Arms the error report and appends a reload to the chain without awaiting it.
		/// </summary>
		public void RefreshService()
		{
			_shouldShowLoadError = true;
			_refreshTask = RefreshAfterAsync(_refreshTask);
		}

		/// <summary>
		/// Waits for the previous reload even if it is still running; LoadPluginsAsync catches
		/// every exception, so one failed reload does not stop later ones.
		/// </summary>
		private async Task RefreshAfterAsync(Task previous)
		{
			await previous;
			await LoadPluginsAsync();
		}

		private async Task LoadPluginsAsync()
		{
			IsRefreshing = true;

			try
			{
				var settings = _settingsService.LoadSettings();

				await GetPluginsFromEnabledLocationsAsync(settings);
				// Runs before InitializeInstalledPlugins, which reads this service's
				// InstalledPluginsPackageInfo.
				_pluginManagementService.RefreshService();

				InitializeInstalledPlugins();
				await LoadCategoriesAsync();
				// Events fire only once the catalog, installed list and categories are in place;
				// an exception skips them and is only logged.
				PluginsListRefreshed?.Invoke(this, EventArgs.Empty);
				UpdatesRefreshed?.Invoke(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error refreshing plugins");
			}
			finally
			{
				IsRefreshing = false;
			}
		}

		public bool IsRefreshing { get; set; }

		/// <summary>
		/// Builds the list in two passes: installed packages are paired with same-named catalog
		/// entries or wrapped in a new Plugin, then installed-flagged entries with no package are
		/// added. In each name group, entries not chosen are marked Duplicated.
		/// </summary>
		private void InitializeInstalledPlugins()
		{
			InstalledPlugins ??= new ObservableCollection<Plugin>();
			var installedPluginsPackageInfo = _pluginManagementService.InstalledPluginsPackageInfo ?? new List<PluginPackageInfo>();
			// With no packages the list is rebuilt from the store entries installed in this
			// session alone.
			var pluginFromOtherRepositoriesGroup = GetAvailableCompatiblePlugins();

			var validInstalledPlugins = new List<Plugin>();
			foreach (var pluginFromOtherRepositories in installedPluginsPackageInfo)
			{
				// The result tells whether any catalog entry shares the package name;
				// currentCorrespondingPlugins is null when none does.
				var isDeleted = pluginFromOtherRepositoriesGroup.TryGetValue(pluginFromOtherRepositories.PluginName, out var currentCorrespondingPlugins);
				var isDeletedJson = isDeleted && currentCorrespondingPlugins.Any(plugin => plugin.HasBeenDeleted);
				
				// If a same-named entry is marked deleted, the package is left out and the other
				// entries go back to Default; the group stays, but the second pass skips it for
				// the same reason.
				if (isDeletedJson)
				{
					var message = currentCorrespondingPlugins
						.Where(plugin => !plugin.HasBeenDeleted);
					foreach (var msg in message)
					{
						msg.UpdatePluginState(PluginState.Default);
					}
					
					continue;
				}
				
				var currentPlugin = isDeleted
					? FindMatchingPlugin(pluginFromOtherRepositories, currentCorrespondingPlugins)
					: new Plugin(pluginFromOtherRepositories);

				// The installed package is the manifest even when the entry comes from the
				// catalog.
				currentPlugin.PluginManifest = pluginFromOtherRepositories;
				validInstalledPlugins.Add(currentPlugin);
				// Removing the group keeps the second pass from adding this name again.
				pluginFromOtherRepositoriesGroup.Remove(pluginFromOtherRepositories.PluginName);

				//Some duplicated plugins might exist. Only the one we are currently using should be "undeletable"
				if (currentCorrespondingPlugins == null)
				{
					continue;
				}

				foreach (var corresponding in currentCorrespondingPlugins.Where(corresponding => !ReferenceEquals(currentPlugin, corresponding)))
				{
					corresponding.UpdatePluginState(PluginState.Duplicated);
				}
			}

			// Groups left here had no package and were kept only because an entry is flagged
			// HasBeenInstalled, so First below always finds one.
			foreach (var pluginsFromRepository in pluginFromOtherRepositoriesGroup)
			{
				var pluginName = pluginsFromRepository.Key;
				var availablePluginsFromOfficial = pluginsFromRepository.Value;

				var isDeleted = availablePluginsFromOfficial.Any(plugin => plugin.HasBeenDeleted);

				if (isDeleted)
				{
					continue;
				}

				var currentPlugin = availablePluginsFromOfficial.First(plugin => plugin.HasBeenInstalled);
				// The manifest is built from the entry, with a file path made from its IsPlugin
				// flag and its name passed twice.
				var pluginInfo = new PluginPackageInfo(currentPlugin) { PluginFilePath = _pluginManagementService.BuildPluginFilePath(currentPlugin.IsPlugin, currentPlugin.Name, currentPlugin.Name) };
				// The first rule of FindMatchingPlugin returns the same first installed entry.
				var selectedPlugin = FindMatchingPlugin(pluginInfo, availablePluginsFromOfficial);

				selectedPlugin.PluginManifest = pluginInfo;
				validInstalledPlugins.Add(selectedPlugin);

				//Some duplicated plugins might exist. Only the one we are currently using should be "undeletable"
				foreach (var corresponding in pluginsFromRepository.Value.Where(corresponding => !ReferenceEquals(selectedPlugin, corresponding)))
				{
					corresponding.UpdatePluginState(PluginState.Duplicated);
				}
			}

			var installedPluginsReordered = new ObservableCollection<Plugin>();
			// Non-artificial before artificial, updatable before non-updatable, then by name:
			// artificial A, updatable B and non-updatable C end up as B, C, A.
			foreach (var tmpPlugin in validInstalledPlugins
				         .OrderBy(plugin => plugin.IsArtificial ? 1 : 0)
				         .ThenBy(plugin => !plugin.CanBeUpdated ? 1 : 0)
				         .ThenBy(plugin => plugin.Name))
			{
				installedPluginsReordered.Add(tmpPlugin);
			}
			
			InstalledPlugins = installedPluginsReordered;
		}

		/// <summary>
		/// Tries in order: first installed entry, first with a newer latest version, first offering
		/// the exact version string, first official entry, then the first entry. Example: package
		/// 1.2, official entry 1.2, private entry 1.3, none installed, gives the private entry.
		/// </summary>
		private Plugin FindMatchingPlugin(PluginPackageInfo pluginPackageInfo, List<Plugin> currentCorrespondingPlugins)
		{
			return
				currentCorrespondingPlugins.FirstOrDefault(plugin => plugin.HasBeenInstalled)
				?? currentCorrespondingPlugins.FirstOrDefault(plugin => plugin.LatestVersion.Version > pluginPackageInfo.Version)
				?? currentCorrespondingPlugins.FirstOrDefault(plugin => plugin.Versions.Any(version => version.VersionNumber.Equals(pluginPackageInfo.VersionToString)))
				?? currentCorrespondingPlugins.FirstOrDefault(plugin => plugin.Repository != null && plugin.Repository.IsOfficialRepository)
				?? currentCorrespondingPlugins.First();
		}

		/// <summary>
		/// Keeps a name group when an installed package has exactly that name or any entry is
		/// flagged HasBeenInstalled. OrderBy is stable, so official entries lead and the catalog
		/// order (official list, then private) is kept otherwise.
		/// </summary>
		public Dictionary<string, List<Plugin>> GetAvailableCompatiblePlugins()
		{
			var installedPluginsInfoPackages = _pluginManagementService.InstalledPluginsPackageInfo ?? new List<PluginPackageInfo>();
			var groupedPluginsThatAreInstalled = PluginsFromAllEnabledLocations
				.GroupBy(plugin => plugin.Name)
				.Where(pluginGroup =>
					installedPluginsInfoPackages.Any(installedPlugin => string.Equals(installedPlugin.PluginName, pluginGroup.Key)) || pluginGroup.Any(plugin => plugin.HasBeenInstalled));

			//Ordering by official first, since it seems that sometimes we can find two plugins with the same version, one from the official repo and another 
			//one from a duplicated repository
			return groupedPluginsThatAreInstalled
				.ToDictionary(
					pluginGroup => pluginGroup.Key,
					pluginGroup => pluginGroup
						.OrderBy(plugin => plugin.Repository.IsOfficialRepository ? 0 : 1).ToList());
		}

		private async Task GetPluginsFromEnabledLocationsAsync(Settings settings)
		{
			OfficialPlugins = [];
			// Previous private entries are carried over so that those from repositories needing no
			// reload survive; unchecking private drops them.
			PrivatePlugins = settings.IsPrivateRepositoryChecked ? PrivatePlugins ?? [] : [];

			await LoadOfficialPluginsAsync(settings);
			await LoadPrivatePluginsAsync(settings);

			// Union drops repeated items under Plugin's default equality. The query is lazy and
			// both loops below enumerate it.
			var pluginGroups = OfficialPlugins.Union(PrivatePlugins);
			
			foreach (var plugin in pluginGroups)
			{
				// Only non-plugin entries can count as downloaded, and only when the folder holds
				// a file with the entry's name and any extension, e.g. Foo.zip for Foo; the first
				// match becomes DownloadedLocation.
				plugin.IsDownloaded = !plugin.IsPlugin && Directory.Exists(settings.ExternalAppsDownloadFolder) &&
									  Directory.GetFiles(settings.ExternalAppsDownloadFolder, $"{plugin.Name}.*").Length != 0;

				if (plugin.IsDownloaded)
				{
					plugin.DownloadedLocation = Directory.GetFiles(settings.ExternalAppsDownloadFolder, $"{plugin.Name}.*").First();
				}
                
				// Removing before adding keeps one subscription per handler when a carried-over
				// entry comes through again on a later refresh.
				plugin.PluginCommandManager.InstallPluginCommandRaised -= InstallPluginAsync;
				plugin.PluginCommandManager.InstallPluginCommandRaised += InstallPluginAsync;
				plugin.PluginCommandManager.DownloadPluginCommandRaised -= DownloadPluginAsync;
				plugin.PluginCommandManager.DownloadPluginCommandRaised += DownloadPluginAsync;
				plugin.PluginCommandManager.UpdatePluginCommandRaised -= UpdatePluginAsync;
				plugin.PluginCommandManager.UpdatePluginCommandRaised += UpdatePluginAsync;
				plugin.PluginCommandManager.DeletePluginCommandRaised -= DeletePlugin;
				plugin.PluginCommandManager.DeletePluginCommandRaised += DeletePlugin;
				plugin.PluginCommandManager.SetUpLogger(_loggerFactory.CreateLogger<PluginCommandManager>(), _messageService);
			}

			var pluginsFromEnabledLocations = new ObservableCollection<Plugin>();
			foreach (var plugin in pluginGroups)
			{
				pluginsFromEnabledLocations.Add(plugin);
			}

			PluginsFromAllEnabledLocations = pluginsFromEnabledLocations;
		}

		private async Task LoadOfficialPluginsAsync(Settings settings)
		{
			// Cleared first, so an unchecked store or a failed fetch leaves it false.
			_isOfficialAppStoreLoaded = false;

			if (!settings.IsAppStoreRepositoryChecked)
			{
				return;
			}

			try
			{
				OfficialPlugins = [];
				var officialPlugins = await _repositoryConnecter.GetPluginsFromRepositoryAsync(_serviceUtils.GetAllPluginsUrl());
				// One shared object marks every entry as official, which the group ordering and
				// FindMatchingPlugin depend on.
				var officialRepository = new PluginRepository
				{
					Name = "OfficialAppStore",
					DisplayName = "Official",
					IsOfficialRepository = true
				};
				foreach (var plugin in officialPlugins)
				{
					plugin.Repository = officialRepository;
				}

				OfficialPlugins.AddRange(officialPlugins);
				_isOfficialAppStoreLoaded = true;
			}
			catch (Exception ex)
			{
				_log.LogError(ex, "Error loading official plugins");
			}
		}

		private async Task LoadPrivatePluginsAsync(Settings settings)
		{
			if (!settings.IsPrivateRepositoryChecked)
			{
				return;
			}
			
			// Starts true and is cleared by any failing repository; it keeps its old value when
			// private loading is unchecked.
			_isPrivateAppStoreLoaded = true;
			var repositories = _settingsService.GetPrivateRepositories();
			var plugins = new List<Plugin>();
			foreach (var plugin in PrivatePlugins)
			{
				// Keeps carried-over entries whose source repository is enabled and needs no
				// reload, so they stay without a refetch.
				if (repositories.Any(repo => !repo.RequiresLoad && repo.Status != RepositoryStatus.Disabled && repo == plugin.Repository.RepositorySource))
				{
					plugins.Add(plugin);
				}
			}

			PrivatePlugins = plugins;
			
			foreach (var repository in repositories)
			{
				try
				{
					if (_initialLoading)
					{
						repository.RequiresLoad = true;
					}

					// Disabled repositories and ones needing no reload are skipped; the latter
					// keep the entries retained above.
					if (repository.Status == RepositoryStatus.Disabled || !repository.RequiresLoad)
					{
						continue;
					}

					var plugins1 = await _repositoryConnecter.GetPluginsFromRepositoryAsync(repository.Url);
					foreach (var plugin in plugins1)
					{
						// Each entry points back at its source repository, which the retention
						// check compares on the next load.
						plugin.Repository = new PluginRepository
						{
							Name = repository.Name,
							DisplayName = repository.Name,
							IsOfficialRepository = false,
							RepositorySource = repository
						};
					}
					PrivatePlugins.AddRange(plugins1);
					repository.Status = RepositoryStatus.Loaded;

				}
				catch (Exception ex)
				{
					_log.LogError(ex, "Error loading private plugins");
					// A failing repository is marked Failed and the remaining repositories still
					// load.
					repository.Status = RepositoryStatus.Failed;
					_isPrivateAppStoreLoaded = false;
				}
			}

			// Saved so that status and RequiresLoad changes persist.
			_settingsService.SavePrivateRepositories(repositories);
			_initialLoading = false;
		}
		
		/// <summary>
		/// Categories are fetched only while the list is null or empty, so a non-empty result is
		/// reused on later refreshes.
		/// </summary>
		private async Task LoadCategoriesAsync()
		{
            //Return categories if they are already loaded
            if (Categories is { Count: > 0 })
            {
                return;
            }

            Categories = await _repositoryConnecter.GetCategoriesAsync();
        }
	}
}
