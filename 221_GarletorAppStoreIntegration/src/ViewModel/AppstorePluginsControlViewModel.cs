/*
 * Presents the app store's plugin list to a WPF view. It loads the plugins from the plugin
 * service, wires each item's install and share commands, and decides for each plugin whether a
 * download or only a navigation link is offered. It filters and sorts the collection's default
 * view. Replacing PluginsList raises PropertyChanged, which the class's own handler turns into
 * SetupPlugins, so every new list gets its handlers and availability recomputed. Plugin service
 * events drive reloads, and downloads run through DownloadLatestVersion, which keeps an Id-keyed
 * queue and reports failures as warnings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;

using Microsoft.Extensions.Logging;

using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.ViewModel.Interface;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi.Implementation;

namespace Garletor.AppStoreIntegration.ViewModel
{
	public class AppstorePluginsControlViewModel : BaseModel, IAppstorePluginsControlViewModel, IDisposable
	{
		#region Private Properties

		/// <summary>
		/// Plugins with a download in progress, kept free of duplicates by comparing Id.
		/// </summary>
		private readonly ObservableCollection<IPluginDetails> _downloadQueue;
		private readonly IPluginManagementService _pluginManagementService;
		private readonly ILogger<AppstorePluginsControlViewModel> _log;
		private ObservableCollection<string> _filterOptionsCollection;
		/// <summary>
		/// Snapshot of installed packages taken in SetupPlugins; plugins are matched to it by name,
		/// not Id.
		/// </summary>
		private List<PluginPackageInfo> InstalledPlugins { get; set; } = new List<PluginPackageInfo>();
		private readonly ISettingsService _settingsService;
		private readonly IProcessStarter _processStarter;
		private readonly IMessageService _messageService;
		private readonly IPluginService _pluginService;
		private readonly IServiceUtils _serviceUtils;
		private readonly AppStoreTracker _tracker;
		private ObservableCollection<PluginDetails> _pluginsList = new ObservableCollection<PluginDetails>();
		private ICommand _navigateToFolderCommand;
		private readonly IClipboard _clipboard;
		private string _pluginDownloadMessage;
		private PluginDetails _selectedPlugin;
		private string _appDownloadMessage;
		private readonly IStudio _studio;
		private string _selectedFilter;
		/// <summary>
		/// Last filter applied; the SelectedFilter and SortOrder setters and the list-refresh
		/// handler reapply it, and RefreshPluginsList overwrites its SortBy and SortOrder each
		/// time.
		/// </summary>
		private PluginFilter _pluginFilter = PluginFilter.Default;
		private ICommand _sortCommand;
		/// <summary>
		/// Compared literally with "Asc" in SortPlugins, and only the name sort reads it.
		/// </summary>
		private string _sortOrder = "Asc";
		private bool _pluginsLoading;
		private int _pluginsCount;
		#endregion
		#region Constructor

		public AppstorePluginsControlViewModel(IProcessStarter processStarter, IMessageService messageService, ILogger<AppstorePluginsControlViewModel> logger, IPluginService pluginService, IPluginManagementService pluginManagementService, ITelemetryService telemetryService, ISettingsService settingsService, IServiceUtils serviceUtils, IClipboard clipboard, IStudio studio)
		{
			// Written to the field, not the property, so loading the saved option neither
			// refreshes the list nor saves the settings again.
			_selectedFilter = settingsService.LoadSettings().PluginsSortOption;
			_downloadQueue = new ObservableCollection<IPluginDetails>();
			_pluginManagementService = pluginManagementService;
			_tracker = new AppStoreTracker(telemetryService);
			_settingsService = settingsService;
			_processStarter = processStarter;
			_messageService = messageService;
			_pluginService = pluginService;
			_serviceUtils = serviceUtils;
			_clipboard = clipboard;
			_studio = studio;
			_log = logger;
			_filterOptionsCollection = new ObservableCollection<string>
			{
				PluginResources.FilterOption_Most_Downloaded,
				PluginResources.FilterOption_Last_Updated,
				PluginResources.FilterOption_Newly_added
			};
			// Subscribed before the first list is loaded, so the initial PluginsList assignment
			// already runs SetupPlugins.
			PropertyChanged += AppStorePluginsControlViewModel_PropertyChanged;
			GetPluginsFromEnabledLocations();
			SubscribeToPluginServiceEvents();
		}

		#endregion

		#region Interface Implementation

		#region Properties
		public string AppDownloadMessage
		{
			get => _appDownloadMessage;
			set
			{
				_appDownloadMessage = value;
				OnPropertyChanged(nameof(AppDownloadMessage));
			}
		}

		public ObservableCollection<string> FilterOptionsCollection
		{
			get => _filterOptionsCollection;
			set
			{
				_filterOptionsCollection = value;
				OnPropertyChanged(nameof(FilterOptionsCollection));
			}
		}

		public ICommand NavigateToFolderCommand => _navigateToFolderCommand ??= new RelayCommand<object>(NavigateToFolder);
		public string PluginDownloadMessage
		{
			get => _pluginDownloadMessage;
			set
			{
				if (_pluginDownloadMessage == value)
				{
					return;
				}
				_pluginDownloadMessage = value;
				OnPropertyChanged(nameof(PluginDownloadMessage));
			}
		}

		public int PluginsCount
		{
			get => _pluginsCount;
			set
			{
				if (_pluginsCount == value)
				{
					return;
				}
				_pluginsCount = value;
				OnPropertyChanged(nameof(PluginsCount));
			}
		}

		public ObservableCollection<PluginDetails> PluginsList
		{
			get => _pluginsList;
			set
			{
				_pluginsList = value;
				// Selection is set before PluginsList is raised, so AppstorePluginSelectionRaised
				// fires with the new first item, or null for an empty list, before SetupPlugins
				// has run on the new items.
				SelectedPlugin = _pluginsList.FirstOrDefault();
				OnPropertyChanged(nameof(PluginsList));
			}
		}
		public bool PluginsLoading
		{
			get => _pluginsLoading;
			set
			{
				_pluginsLoading = value;
				OnPropertyChanged(nameof(PluginsLoading));
			}
		}
		public string SelectedFilter
		{
			get => _selectedFilter;
			set
			{
				if (_selectedFilter == value)
				{
					return;
				}
				_selectedFilter = value;
				OnPropertyChanged(nameof(SelectedFilter));
				// Re-sorts and re-filters with the current filter, then persists the chosen
				// option; SortOrder changes are not persisted.
				RefreshPluginsList(_pluginFilter);
				SaveSortOption();
			}
		}

		public PluginDetails SelectedPlugin
		{
			get => _selectedPlugin;
			set
			{
				_selectedPlugin = value;
				OnPropertyChanged(nameof(SelectedPlugin));
				AppstorePluginSelectionRaised?.Invoke(SelectedPlugin);
			}
		}
		public ICommand SortCommand => _sortCommand ??= new RelayCommand<object>(SortPlugins);

		public string SortOrder
		{
			get => _sortOrder;
			set
			{
				if (_sortOrder == value)
				{
					return;
				}
				_sortOrder = value;
				OnPropertyChanged(nameof(SortOrder));
				RefreshPluginsList(_pluginFilter);
			}
		}

		#endregion
		#region Methods

		public void Dispose()
		{
			if (_pluginService != null)
			{
				_pluginService.PluginsListRefreshed -= PluginService_PluginsListRefreshed;
				_pluginService.SettingsChanged -= PluginService_SettingsChanged;
				_pluginService.PluginsNamesChanged -= PluginService_PluginsNamesChanged;

			}

			if (_pluginsList == null)
			{
				return;
			}

			foreach (var p in _pluginsList)
			{
				p.InstallCommandRaised -= InstallApp;
				// Resets the download-finished flag on each item as its install handler is
				// detached.
				p.FinishedDownload = false;
			}
			PropertyChanged -= AppStorePluginsControlViewModel_PropertyChanged;

			GC.SuppressFinalize(this);
		}

		public async Task DownloadLatestVersion(IPluginDetails selectedPlugin)
		{
			// Listeners are told before the download begins; DownloadAppAsync handles its own
			// exceptions, so the tracking call runs once it returns.
			DownloadStartedEvent?.Invoke();
			await DownloadAppAsync(selectedPlugin);
			_tracker.TrackPluginInstall(selectedPlugin.Id, selectedPlugin.Name);
		}

		public void RefreshPluginsList(PluginFilter pluginFilter)
		{
			var collectionView = CollectionViewSource.GetDefaultView(_pluginsList);
			// A null filter becomes an empty PluginFilter, and the predicate below reads this
			// field each time it runs.
			_pluginFilter = pluginFilter ?? new PluginFilter();
			// The sort type comes from the option's position plus one: the first option (index 0)
			// gives numeric value 1 and the third gives 3, while a filter not in the list gives
			// IndexOf −1 and therefore 0.
			_pluginFilter.SortBy = (PluginFilter.SortType)_filterOptionsCollection.IndexOf(SelectedFilter) + 1;
			_pluginFilter.SortOrder = SortOrder;
			SortPlugins(collectionView);
			// Items survive only if they offer a download or a navigation link, share at least one
			// category with a non-empty CategoryIds, match Price exactly when one is set, and
			// match the query.
			collectionView.Filter = o =>
			{
				var plugin = o as PluginDetails;

				if (plugin == null)
				{
					return false;
				}

				var shouldKeep = true;

				if (!plugin.IsNavigationEnabled && !plugin.IsDownloadEnabled)
				{
					shouldKeep = false;
				}

				if (shouldKeep && _pluginFilter?.CategoryIds?.Any() == true)
				{
					shouldKeep = plugin.Categories.Any(c => _pluginFilter.CategoryIds.Contains(c));
				}

				if (shouldKeep && !string.IsNullOrEmpty(_pluginFilter.Price) && plugin.Pricing != _pluginFilter.Price)
				{
					shouldKeep = false;
				}

				if (shouldKeep && !IsQueryMatch(plugin, _pluginFilter.Query))
				{
					shouldKeep = false;
				}

				return shouldKeep;
			};

			collectionView.MoveCurrentToFirst();
			// Counts only the items that pass the filter, replacing the unfiltered total set in
			// SetupPlugins.
			PluginsCount = collectionView.Cast<object>().Count();
		}

		/// <summary>
		/// For a compatible version, a private plugin gets a download unless its latest version is
		/// a navigation link, and a public one gets a download only when GarletorHosted is set;
		/// otherwise only navigation is enabled. An incompatible plugin gets a tooltip naming the
		/// latest version number.
		/// </summary>
		public void SetDownloadAvailability(IPluginDetails plugin, bool isPluginCompatible)
		{
			var latestVersion = GetLatestVersion(plugin);
			if (isPluginCompatible)
			{
				if (latestVersion.IsPrivatePlugin)
				{
					SetAvailability(!latestVersion.IsNavigationLink, plugin, latestVersion);
				}
				else
				{
					SetAvailability(latestVersion.GarletorHosted, plugin, latestVersion);
				}
			}
			else
			{
				plugin.IsPluginCompatible = false;
				plugin.DownloadToolTip = string.Format(PluginResources.PluginVersionNotCompatible, plugin.Name, latestVersion.VersionNumber);
			}
		}

		#endregion
		#endregion

		#region Internal Functionality

		private static bool IsQueryMatch(PluginDetails plugin, string query)
		{
			// An empty query matches every plugin; name and developer use the loose IsMatch, while
			// the description needs a case-insensitive literal substring, because the query is
			// regex-escaped.
			return string.IsNullOrEmpty(query) || IsMatch(plugin.Name, query) || IsMatch(plugin.Developer.DeveloperName, query) || Regex.IsMatch(plugin.Description, Regex.Escape(query), RegexOptions.IgnoreCase);
		}

		private static bool IsMatch(string input, string text)
		{
			input = input?.ToLower() ?? "";
			text = text?.ToLower() ?? "";
			// After lower-casing, with null treated as empty, a match is equality, containment, or
			// a LevenshteinDistance.Compute result of 5 or less.
			return (input == text) || input.Contains(text) || LevenshteinDistance.Compute(input, text) <= 5;
		}
		private void SortPlugins(ICollectionView collectionView)
		{
			// Exactly one sort description is applied; every sort except Name is descending, and a
			// SortBy value outside these cases leaves the view unsorted.
			collectionView.SortDescriptions.Clear();
			switch (_pluginFilter.SortBy)
			{
				case PluginFilter.SortType.ReviewCount:
					collectionView.SortDescriptions.Add(new SortDescription("ReviewCount", ListSortDirection.Descending));
					break;
				case PluginFilter.SortType.TopRated:
					collectionView.SortDescriptions.Add(new SortDescription("TopRated", ListSortDirection.Descending));
					break;
				case PluginFilter.SortType.DownloadCount:
					collectionView.SortDescriptions.Add(new SortDescription("DownloadCount", ListSortDirection.Descending));
					break;
				case PluginFilter.SortType.LastUpdated:
					collectionView.SortDescriptions.Add(new SortDescription("LastUpdated", ListSortDirection.Descending));
					break;
				case PluginFilter.SortType.NewlyAdded:
					collectionView.SortDescriptions.Add(new SortDescription("CreatedAt", ListSortDirection.Descending));
					break;
				case PluginFilter.SortType.None:
					collectionView.SortDescriptions.Add(new SortDescription("Name", SortOrder == "Asc" ? ListSortDirection.Ascending : ListSortDirection.Descending));
					break;
			}
		}

		private static void SetAvailability(bool isDownloadEnabled, IPluginDetails plugin, PluginVersion latestVersion)
		{
			if (isDownloadEnabled)
			{
				plugin.IsDownloadEnabled = true;
				plugin.IsPluginCompatible = true;
				// The tooltip says download-and-install when the version ships a Studio plugin
				// installer, and plain download otherwise.
				plugin.DownloadToolTip = latestVersion.AppHasStudioPluginInstaller ? PluginResources.DownloadAndInstall + " " + plugin.Name : PluginResources.DownloadText + " " + plugin.Name;
			}
			else
			{
				// Only navigation is switched on here; IsDownloadEnabled is left as it was.
				plugin.IsNavigationEnabled = true;
			}
		}
		private void AddPluginToDownloadQueue(IPluginDetails selectedPlugin)
		{
			if (!ExistsInDownloadQueue(selectedPlugin))
			{
				_downloadQueue.Add(selectedPlugin);
			}
		}

		private void AppStorePluginsControlViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Reacts to list replacement only, including the one made from the constructor.
			if (e.PropertyName.Equals("PluginsList"))
			{
				SetupPlugins();
			}
		}

		private PluginPackageInfo DisableDownloadForInstalledPlugin(IPluginDetails plugin)
		{
			// An installed match disables download but marks the plugin compatible; SetupPlugins
			// then skips availability for it.
			var downloadedPackageInfo = InstalledPlugins.Find(p => p.PluginName == plugin.Name);
			if (downloadedPackageInfo != null)
			{
				plugin.IsDownloadEnabled = false;
				plugin.IsPluginCompatible = true;
			}

			return downloadedPackageInfo;
		}

		private async Task DownloadAppAsync(IPluginDetails selectedPlugin)
		{
			// On success the steps are: dequeue, show the completion message, then refresh the
			// management service so the installed package list can pick up the new plugin.
			selectedPlugin.ShowDownloadStarted();
			try
			{
				AddPluginToDownloadQueue(selectedPlugin);
				await _pluginService.DownloadApp(selectedPlugin);
				selectedPlugin.UpdateFinished();
				RemovePluginFromDownloadQueue(selectedPlugin);
				ShowCompletionMessages(selectedPlugin);
				_pluginManagementService.RefreshService();
			}
			catch (Exception ex)
			{
				selectedPlugin.ResetUIMessages(nameof(DownloadAppAsync));
				// Recomputes availability from the plugin's current compatibility flag so the
				// download button comes back after a failure.
				SetDownloadAvailability(selectedPlugin, selectedPlugin.IsPluginCompatible);
				RemovePluginFromDownloadQueue(selectedPlugin);
				// An offline Studio gets the cannot-reach message; any other exception suggests
				// signing in.
				string downloadFailureReason = ex is StudioOfflineException ? PluginResources.CannotReachAppStore : PluginResources.MakeSureYouAreSignedInToLanguageCloud;
				_log.LogError(ex, MethodBase.GetCurrentMethod()?.Name ?? "");
				_messageService.ShowWarning(string.Format(PluginResources.DownloadFailedMessage, selectedPlugin.Name, downloadFailureReason));
			}
		}

		private bool ExistsInDownloadQueue(IPluginDetails selectedPlugin)
		{
			var item = _downloadQueue.FirstOrDefault(p => p.Id == selectedPlugin.Id);
			return item != null;
		}
		/// <summary>
		/// Versions are ordered by their parsed Version, so "10" comes after "9".
		/// </summary>
		private static PluginVersion GetLatestVersion(IPluginDetails selectedPlugin)
		{
			// Gives null when the plugin or its Versions is null, or when there are no versions.
			return selectedPlugin?.Versions?.OrderBy(v => v.Version)?.LastOrDefault();
		}

		private void GetPluginsFromEnabledLocations()
		{
			PluginsList = new ObservableCollection<PluginDetails>(_pluginService.PluginsFromAllEnabledLocations);
		}

		/// <summary>
		/// Matches the item's install event signature and forwards to the awaitable download path.
		/// </summary>
		private async void InstallApp(IPluginDetails selectedPlugin)
		{
			await DownloadLatestVersion(selectedPlugin);
		}

		private void NavigateToFolder(object obj)
		{
			// The "App" parameter opens the external apps download folder; any other value asks
			// whether to restart Studio.
			if (obj?.ToString() == "App")
			{
				_processStarter.StartInFileExplorer(_pluginManagementService.ExternalAppsDownloadFolder);
				return;
			}

			var result = _messageService.AskQuestion(PluginResources.Restart_StudioMessage, PluginResources.Restart, Buttons.YesNo);
			if (result == Buttons.Yes)
			{
				_studio.Restart();
			}
		}

		/// <summary>
		/// Replacing the collection creates a new default view, so the filter and sort must be
		/// reapplied after the reload, which itself runs SetupPlugins through PropertyChanged.
		/// </summary>
		private void PluginService_PluginsListRefreshed()
		{
			PluginsLoading = false;
			GetPluginsFromEnabledLocations();
			RefreshPluginsList(_pluginFilter);
		}

		private void PluginService_SettingsChanged()
		{
			// Marks loading while the service rebuilds the list; the refresh event clears it.
			PluginsLoading = true;
		}

		private void RemovePluginFromDownloadQueue(IPluginDetails selectedPlugin)
		{
			if (ExistsInDownloadQueue(selectedPlugin))
			{
				_downloadQueue.Remove(selectedPlugin);
			}
		}

		private void SetupPlugins()
		{
			// Unfiltered total; RefreshPluginsList later replaces it with the filtered count.
			PluginsCount = _pluginsList.Count;
			InstalledPlugins = _pluginManagementService.InstalledPluginsPackageInfo.ToList();
			foreach (var plugin in _pluginsList)
			{
				plugin.InstallCommandRaised += InstallApp;
				plugin.ShareCommandRaised += ShareApp;
				plugin.Description = _serviceUtils.AddEncriptionMeta(plugin.Description);
				plugin.ShareTooltip = string.Format(PluginResources.ShareTooltip, plugin.Name);
				plugin.SupportTooltip = string.Format(PluginResources.SupportTooltip, plugin.Name);
				plugin.DocumentationTooltip = string.Format(PluginResources.DocumentationTooltip, plugin.Name);
				if (plugin.RatingSummary != null)
				{
					plugin.RatingSummary.Reviews = $"{plugin.RatingSummary.RatingsCount} {PluginResources.Reviews}";
				}

				var downloadedPackageInfo = DisableDownloadForInstalledPlugin(plugin);
				var latestVersion = GetLatestVersion(plugin);
				// Plugins without any version keep their default IsPlugin and availability and are
				// skipped.
				if (latestVersion != null)
				{
					plugin.IsPlugin = latestVersion.AppHasStudioPluginInstaller;
				}

				// Only plugins not already installed get compatibility checked against the running
				// Studio version.
				if (downloadedPackageInfo == null)
				{
					if (latestVersion == null)
					{
						continue;
					}
					var isPluginCompatible = _pluginService.IsPluginCompatibleWithStudioVersion(latestVersion);
					SetDownloadAvailability(plugin, isPluginCompatible);
				}
			}
		}

		private void ShareApp(IPluginDetails selectedPlugin)
		{
			// Without an Id nothing is copied; otherwise the link combines the store base URL, the
			// Id and the parent culture of the UI language.
			if (string.IsNullOrEmpty(selectedPlugin.Id))
			{
				return;
			}
			_clipboard.SetText($@"{_serviceUtils.AppStoreBaseUrl}/plugin/{selectedPlugin.Id}?lang={UserInterfaceOptions.UILanguage.Parent}");
		}
		private void ShowCompletionMessages(IPluginDetails selectedPlugin)
		{
			// IsPlugin, set in SetupPlugins from the installer flag, decides which of the two
			// message properties receives the completion text.
			if (selectedPlugin.IsPlugin)
			{
				PluginDownloadMessage = PluginResources.Download_Complete_PlugIns;
				return;
			}

			AppDownloadMessage = PluginResources.Download_Complete_App;
		}

		private void SortPlugins(object sortOrder)
		{
			// The command parameter's text becomes the sort order; a null parameter leaves it
			// unchanged.
			if (sortOrder == null)
			{
				return;
			}

			SortOrder = sortOrder.ToString();
		}
		private void SubscribeToPluginServiceEvents()
		{
			_pluginService.PluginsListRefreshed += PluginService_PluginsListRefreshed;
			_pluginService.SettingsChanged += PluginService_SettingsChanged;
			_pluginService.PluginsNamesChanged += PluginService_PluginsNamesChanged;
		}

		private void PluginService_PluginsNamesChanged()
		{
			PluginDownloadMessage = PluginResources.RebrandingMessage_AppStoreViewModel;
		}

		private void SaveSortOption()
		{
			// Loads the full settings, changes only the sort option and saves, so other settings
			// are kept.
			var settings = _settingsService.LoadSettings();
			settings.PluginsSortOption = _selectedFilter;
			_settingsService.SaveSettings(settings);
		}

		#endregion
		#region EventHandlers
		public delegate void DownloadPluginStarted();
		/// <summary>
		/// Raised by DownloadLatestVersion before each download starts.
		/// </summary>
		public event DownloadPluginStarted DownloadStartedEvent;
		/// <summary>
		/// Raised on every SelectedPlugin assignment, including null when the list is empty.
		/// </summary>
		public event SelectedAppstoreEventRaiser AppstorePluginSelectionRaised;
		public delegate void SelectedAppstoreEventRaiser(PluginDetails selectedPlugin);
		#endregion
	}
}
