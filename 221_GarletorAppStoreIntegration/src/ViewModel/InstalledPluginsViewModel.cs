/*
 * Builds and maintains the list of installed plugins for a WPF view. It merges each locally
 * installed package record with matching store details from the plugin service, then tracks update
 * availability, selection, name sorting, search filtering and counts. The constructor subscribes
 * to the management service, the plugin service, each package record and the notification service,
 * loads the list, and then marks available updates. Updates run one plugin at a time through
 * UpdatePlugin, either from a plugin's own command or sequentially through the update-all command.
 * Notification events locate plugins by NotificationId to show download progress and completion.
 * Dispose detaches the handlers it knows about.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.AppStoreIntegration.Notifications;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.ViewModel.Interface;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class InstalledPluginsViewModel : BaseModel, IInstalledPluginsViewModel
    {
        /// <summary>
        /// Invoked with the current selection each time SelectedPlugin is set, and again after
        /// CheckForUpdates so listeners can redraw the details of the same plugin.
        /// </summary>
        public delegate void SelectedInstalledEventRaiser(PluginDetails selectedPlugin);
        private readonly IPluginManagementService _pluginManagementService;
        private readonly IAppStoreIntegration _appStoreIntegration;
        private readonly ILogger<InstalledPluginsViewModel> _log;
        private readonly IMessageService _messageService;
        private readonly IPluginService _pluginService;
        private readonly IServiceUtils _serviceUtils;
        private readonly IClipboard _clipboard;
        private ICommand _restartStudioCommand;
        private ICommand _clearMessageCommand;
        private PluginDetails _selectedPlugin;
        private ICommand _updateAllCommand;
        /// <summary>
        /// Starts as an empty collection so counts and lookups work before the first load; it stays
        /// empty if no package records exist.
        /// </summary>
        private ObservableCollection<PluginDetails> _installedPluginsList = new ObservableCollection<PluginDetails>();
        private bool _isUpdateAllAvailable;
        private string _updateAllTooltip;
        private readonly IStudio _studio;
        private int _pluginsCount;
        private ICommand _sortCommand;
        private bool _pluginsLoading;
        private int _updatesNumber;
        private string _sortOrder;
        private string _message = string.Empty;

        public InstalledPluginsViewModel(IServiceUtils serviceUtils, ILogger<InstalledPluginsViewModel> log, IMessageService messageService, IPluginService pluginService,
            IPluginManagementService pluginManagementService, IClipboard clipboard, IAppStoreIntegration appStoreIntegration, IStudio studio)
        {
            _pluginManagementService = pluginManagementService;
            _appStoreIntegration = appStoreIntegration;
            _messageService = messageService;
            _pluginService = pluginService;
            _serviceUtils = serviceUtils;
            _clipboard = clipboard;
            _studio = studio;
            _log = log;
            // UpdatesRefreshed recomputes updates and ends the loading state; SettingsChanged
            // starts it, so the two bracket a refresh.
            _pluginService.UpdatesRefreshed += PluginService_UpdatesRefreshed;
            _pluginService.SettingsChanged += PluginService_SettingsChanged;
            _pluginManagementService.InstalledPluginsListChanged += PluginManagementService_InstalledPluginsListChanged;
            // The package list may be null, in which case no per-package subscription is made.
            if (_pluginManagementService.InstalledPluginsPackageInfo != null)
            {
                foreach (var installedPackageInfo in _pluginManagementService.InstalledPluginsPackageInfo)
                {
                    // Package records can gain a NotificationId after installation; this handler
                    // copies it onto the matching PluginDetails so notification events can find
                    // it.
                    installedPackageInfo.PropertyChanged += InstalledPackageInfo_PropertyChanged;
                }
            }

            // Order matters: CheckForUpdates matches update entries against InstalledPluginsList,
            // so the list must be built first.
            GetInstalledPlugins();
            SubscribeToNotificationService();
            CheckForUpdates();
            // Attached after the initial load and update check; from here on each change of
            // SortOrder rewrites the view's sort.
            PropertyChanged += InstalledPluginsViewModel_PropertyChanged;
        }

        private void PluginManagementService_InstalledPluginsListChanged()
        {
            GetInstalledPlugins();
        }

        private void PluginService_SettingsChanged()
        {
            PluginsLoading = true;
        }

        /// <summary>
        /// PropertyName is compared with Equals, so only a SortOrder change triggers a sort.
        /// </summary>
        private void InstalledPluginsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(SortOrder)))
            {
                ICollectionView view = CollectionViewSource.GetDefaultView(InstalledPluginsList);
                view.SortDescriptions.Clear();
                // Sorts by the Name property; the comparison lowercases the value, so "Asc" or
                // "ASC" gives ascending and any other text gives descending.
                view.SortDescriptions.Add(new SortDescription("Name", SortOrder.ToLower() == "asc" ? ListSortDirection.Ascending : ListSortDirection.Descending));
            }
        }

        private void PluginService_UpdatesRefreshed()
        {
            // Update flags are rebuilt before PluginsLoading is cleared, so the view stops showing
            // loading only after the new flags are in place.
            CheckForUpdates();
            PluginsLoading = false;
        }

        public event SelectedInstalledEventRaiser InstalledPluginSelectionRaised;
        public ICommand ClearMessageCommand => _clearMessageCommand ?? (_clearMessageCommand = new RelayCommand<object>(ClearMessage));
        public ObservableCollection<PluginDetails> InstalledPluginsList
        {
            get => _installedPluginsList;
            // A new collection has its own default view, so the change handler must be attached to
            // that view each time the list is replaced.
            set
            {
                _installedPluginsList = value;
                // Removing before adding keeps exactly one subscription when the same instance is
                // assigned again.
                CollectionViewSource.GetDefaultView(InstalledPluginsList).CollectionChanged -= OnInstalledPluginsListCollectionViewChanged;
                CollectionViewSource.GetDefaultView(InstalledPluginsList).CollectionChanged += OnInstalledPluginsListCollectionViewChanged;

                // Calling the handler directly selects the first plugin right away, because
                // replacing the list does not raise CollectionChanged on the new view.
                OnInstalledPluginsListCollectionViewChanged(null, null);
                // Only the count is set here; IsUpdateAllAvailable and the tooltip are set by
                // RefreshUpdatesNumber.
                UpdatesNumber = InstalledPluginsList.Count(p => p.HasUpdates);
                OnPropertyChanged(nameof(InstalledPluginsList));
            }
        }

        /// <summary>
        /// Any change to the view, including adds and removals, resets the selection to the first
        /// element of the underlying collection, not the first in sorted order; for an empty or
        /// null list the selection becomes null.
        /// </summary>
        private void OnInstalledPluginsListCollectionViewChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SelectedPlugin = InstalledPluginsList?.Count > 0 ? InstalledPluginsList[0] : null;
        }

        public bool IsUpdateAllAvailable
        {
            get => _isUpdateAllAvailable;
            set
            {
                if (_isUpdateAllAvailable == value)
                {
                    return;
                }

                _isUpdateAllAvailable = value;
                OnPropertyChanged(nameof(IsUpdateAllAvailable));
            }
        }
        public string Message
        {
            get => _message;
            set
            {
                if (_message == value)
                {
                    return;
                }

                _message = value;
                OnPropertyChanged(nameof(Message));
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
        public ICommand RestartStudioCommand => _restartStudioCommand ?? (_restartStudioCommand = new RelayCommand<object>(Restart));

        /// <summary>
        /// There is no equality check, so assigning the same plugin still notifies bindings and
        /// raises InstalledPluginSelectionRaised.
        /// </summary>
        public PluginDetails SelectedPlugin
        {
            get => _selectedPlugin;
            set
            {
                _selectedPlugin = value;
                OnPropertyChanged(nameof(SelectedPlugin));
                InstalledPluginSelectionRaised?.Invoke(_selectedPlugin);
            }
        }
        public ICommand SortCommand => _sortCommand ?? (_sortCommand = new RelayCommand<object>(Sort));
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
            }
        }
        public ICommand UpdateAllCommand => _updateAllCommand ?? (_updateAllCommand = new RelayCommand<object>(UpdatePlugins));

        public string UpdateAllTooltip
        {
            get => _updateAllTooltip;
            set
            {
                if (_updateAllTooltip == value)
                {
                    return;
                }

                _updateAllTooltip = value;
                OnPropertyChanged(nameof(UpdateAllTooltip));
            }
        }
        public int UpdatesNumber
        {
            get => _updatesNumber;
            set
            {
                if (_updatesNumber == value)
                {
                    return;
                }

                _updatesNumber = value;
                OnPropertyChanged(nameof(UpdatesNumber));
            }
        }

        /// <summary>
        /// Runs only when the user answers Yes. The file is deleted before the list is searched,
        /// and the tracked record is removed before the on-screen entry.
        /// </summary>
        public void DeletePlugin(IPluginDetails selectedPlugin)
        {
            var questionResult = _messageService.AskQuestion(string.Format(PluginResources.UninstallConfirmation, selectedPlugin.Name), PluginResources.Uninstall);

            if (questionResult != Buttons.Yes)
            {
                return;
            }

            try
            {
                Message = string.Empty;

                File.Delete(selectedPlugin.Path);
                var plugin = InstalledPluginsList.FirstOrDefault(p => p.Name.Equals(selectedPlugin.Name));
                if (plugin == null)
                {
                    return;
                }

                _pluginManagementService.RemoveInstalledPluginInfo(selectedPlugin.Name);

                InstalledPluginsList.Remove(plugin);
                Message = string.Format(PluginResources.PluginUninstalled, selectedPlugin.Name);
                // Selection moves to the first remaining plugin, or to null when none are left.
                SelectedPlugin = InstalledPluginsList.Any() ? InstalledPluginsList[0] : null;
                RefreshUpdatesNumber();
            }
            catch (Exception exc)
            {
                Message = exc.Message;
                _log.LogError(exc, MethodBase.GetCurrentMethod()?.Name ?? string.Empty);
            }

            RefreshPluginsCountNumber();
        }
        /// <summary>
        /// Detaches the notification, package, plugin-service and per-plugin delete and update
        /// handlers that were attached by the constructor and GetInstalledPlugins.
        /// </summary>
        public void Dispose()
        {
            if (_appStoreIntegration.NotificationService != null)
            {
                _appStoreIntegration.NotificationService.FinishedUpdateFromNotification -= FinishedUpdateFromNotification;
                _appStoreIntegration.NotificationService.StartedUpdateFromNotification -= StartedUpdateFromNotification;
            }

            if (_pluginManagementService.InstalledPluginsPackageInfo != null)
            {
                foreach (var installedPackageInfo in _pluginManagementService.InstalledPluginsPackageInfo)
                {
                    installedPackageInfo.PropertyChanged -= InstalledPackageInfo_PropertyChanged;
                }
            }

            _pluginService.UpdatesRefreshed -= PluginService_UpdatesRefreshed;
            _pluginService.SettingsChanged -= PluginService_SettingsChanged;

            if (InstalledPluginsList != null)
            {
                foreach (var plugin in InstalledPluginsList)
                {
                    plugin.DeleteCommandRaised -= DeletePlugin;
                    plugin.UpdateCommandRaised -= UpdatePlugin;
                }
            }
        }
        /// <summary>
        /// Filters the shared default view by a case-insensitive substring of Name. For example,
        /// "tra" keeps "Translator" and "Extract". A null or empty name clears the filter.
        /// </summary>
        public void SearchPlugins(string name)
        {
            var plugins = CollectionViewSource.GetDefaultView(InstalledPluginsList);

            if (!string.IsNullOrEmpty(name))
            {
                plugins.Filter = p =>
                {
                    if (!(p is PluginDetails plugin))
                    {
                        return false;
                    }

                    return plugin.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0;
                };
            }
            else
            {
                plugins.Filter = null;
            }

            // The count is taken from the filtered view, so PluginsCount shows visible items and
            // not the full list size.
            PluginsCount = plugins.Cast<object>().Count();
        }
        /// <summary>
        /// Returns without doing anything for a null plugin or one with no LatestVersionOnAppstore;
        /// only CheckForUpdates sets that value.
        /// </summary>
        public async Task UpdatePlugin(IPluginDetails selectedPlugin)
        {
            if (selectedPlugin?.LatestVersionOnAppstore == null)
            {
                return;
            }
            // Called before the try block, so the download indicator is shown even if the service
            // call fails; the catch path then resets it.
            selectedPlugin.ShowDownloadStarted();

            try
            {
                await _pluginService.UpdatePlugin(selectedPlugin.Name);
                selectedPlugin.UpdateFinished();
                RefreshUpdatesNumber();
                Message = PluginResources.PluginUpdatedRestartDrarovex;
            }
            catch (Exception e)
            {
                selectedPlugin.ResetUIMessages(nameof(UpdatePlugin));

                // An offline error is replaced with a fixed "cannot reach" text; any other error
                // shows its own message inside the download-failed warning.
                var errorMessage = e is StudioOfflineException ? PluginResources.CannotReachAppStore : e.Message;
                _log.LogError(e, MethodBase.GetCurrentMethod()?.Name ?? string.Empty);
                _messageService.ShowWarning(string.Format(PluginResources.DownloadFailedMessage, selectedPlugin.Name, errorMessage));
            }
        }

        /// <summary>
        /// Clears every HasUpdates flag and then sets it again only for plugins that have a store
        /// match. The list of matches is reread for each update entry.
        /// </summary>
        private void CheckForUpdates()
        {
            var updatesList = _pluginService.Updates;
            ResetPluginsUpdates();

            foreach (var latestVersion in updatesList)
            {
                var installedPlugin = InstalledPluginsList.FirstOrDefault(ip => latestVersion.Item1.PluginName == ip.Name);
                var detailedPlugins = _pluginService.PluginsFromAllEnabledLocations;
                // When a plugin name exists both publicly and privately, the entry kept is the one
                // whose IsPrivate equals the plugin's availability in private repositories.
                var matchingPlugin = detailedPlugins.Where(p => p.Name == installedPlugin?.Name).FirstOrDefault(p => p.IsPrivate == _pluginService.IsPluginAvailableInPrivateRepositories(installedPlugin?.Name));

                // Skips entries with no installed plugin of that name, because null is not equal
                // to false. It also skips plugins whose FinishedDownload is true, so a plugin
                // updated in this session is not flagged again before a restart.
                if (installedPlugin?.FinishedDownload != false)
                {
                    continue;
                }

                // With a store match, the plugin takes the store details and becomes eligible for
                // update-all through HasUpdates and IsPluginCompatible.
                if (latestVersion.Item1 != null && matchingPlugin != null)
                {
                    installedPlugin.Icon = matchingPlugin.Icon;
                    installedPlugin.Pricing = matchingPlugin.Pricing;
                    installedPlugin.RatingSummary = matchingPlugin.RatingSummary;
                    installedPlugin.Description = _serviceUtils.AddEncriptionMeta(matchingPlugin.Description);
                    installedPlugin.DownloadCount = matchingPlugin.DownloadCount;
                    installedPlugin.DownloadUrl = matchingPlugin.DownloadUrl;
                    installedPlugin.HasUpdates = true;
                    installedPlugin.IsPluginCompatible = true;
                    installedPlugin.IsUpdateVisible = true;
                    latestVersion.Item1.Changelog = _serviceUtils.AddEncriptionMeta(latestVersion.Item1.Changelog);
                    installedPlugin.LatestVersionOnAppstore = latestVersion.Item1;
                    // Produces a two-line tooltip: the current version on the first line and the
                    // new version on the second.
                    installedPlugin.UpdateTooltip = PluginResources.CurrentVersion + ' ' + installedPlugin.InstalledVersion +
                                                    Environment.NewLine + PluginResources.NewVersion + ' ' + latestVersion.Item1.VersionNumber;
                }
                else
                {
                    // With no store match, the plugin only gets the fallback description and icon;
                    // HasUpdates stays false from the earlier reset.
                    installedPlugin.Description = PluginResources.NoDescription;
                    installedPlugin.Icon = new PluginIcon() { MediaUrl = "../Resources/plugin.ico" };
                }
            }

            RefreshUpdatesNumber();
            // Raising these without changing the selection refreshes any details pane bound to the
            // selected plugin.
            OnPropertyChanged(nameof(SelectedPlugin));
            InstalledPluginSelectionRaised?.Invoke(_selectedPlugin);
        }

        private void ResetPluginsUpdates()
        {
            foreach (var plugin in InstalledPluginsList)
            {
                plugin.HasUpdates = false;
            }
        }

        private void ClearMessage(object obj)
        {
            Message = string.Empty;
        }

        /// <summary>
        /// Plugins are matched by NotificationId; notifications with no matching plugin are
        /// ignored.
        /// </summary>
        private void FinishedUpdateFromNotification(Notification notification)
        {
            var plugin = InstalledPluginsList.FirstOrDefault(p => p.NotificationId.Equals(notification.Id));
            if (plugin == null)
            {
                return;
            }

            plugin.UpdateFinished();
            RefreshUpdatesNumber();
        }
        /// <summary>
        /// Rebuilds the whole list from the package records. If there are no records, or the store
        /// list is null, it returns early and leaves the current list, sort and count unchanged.
        /// </summary>
        private void GetInstalledPlugins()
        {
            var installedPluginsPackageInfo = _pluginManagementService.InstalledPluginsPackageInfo?.ToList();
            if (installedPluginsPackageInfo == null)
            {
                return;
            }
            var pluginsDetails = new List<PluginDetails>();

            foreach (var pluginPackageInfo in installedPluginsPackageInfo)
            {
                var detailedPlugins = _pluginService.PluginsFromAllEnabledLocations;

                if (detailedPlugins == null)
                {
                    return;
                }

                var currentPlugins = detailedPlugins.Where(pd => pd.Name == pluginPackageInfo.PluginName);

                // When several store entries share a name, the first with the same description or
                // marked private wins. For example, with [public, other description] and
                // [private], the private entry wins; with [public, same description] listed first,
                // the public one wins.
                var detailedPlugin = currentPlugins.Count() > 1 ? currentPlugins
                    .FirstOrDefault(cp => cp.Description == pluginPackageInfo.Description || cp.IsPrivate) : currentPlugins.FirstOrDefault();

                // Every plugin starts with the default icon; a store match overrides it along with
                // the other store details.
                var plugin = new PluginDetails
                {
                    Name = pluginPackageInfo.PluginName, 
                    Path = pluginPackageInfo.Path, 
                    Developer = new DeveloperDetails(pluginPackageInfo.Author), 
                    NotificationId = pluginPackageInfo.NotificationId, 
                    InstalledVersion = pluginPackageInfo.Version, 
                    Icon = new PluginIcon("../Resources/plugin.ico")
                };
                if (detailedPlugin != null)
                {
                    plugin.Id = detailedPlugin.Id;
                    plugin.IsPrivate = detailedPlugin.IsPrivate;
                    plugin.Icon = detailedPlugin.Icon;
                    plugin.Pricing = detailedPlugin.Pricing;
                    plugin.RatingSummary = detailedPlugin.RatingSummary;
                    plugin.Description = _serviceUtils.AddEncriptionMeta(detailedPlugin.Description);
                    plugin.DownloadCount = detailedPlugin.DownloadCount;
                    plugin.DownloadUrl = detailedPlugin.DownloadUrl;
                    plugin.ComesFromDALDAVELAppStore = detailedPlugin.ComesFromDALDAVELAppStore;
                }
                // These handlers connect each item's commands back to this view model; Dispose
                // removes the delete and update handlers.
                plugin.DeleteCommandRaised += DeletePlugin;
                plugin.UpdateCommandRaised += UpdatePlugin;
                plugin.ShareCommandRaised += SharePlugin;
                plugin.ShareTooltip = string.Format(PluginResources.ShareTooltip, plugin.Name);
                plugin.SupportTooltip = string.Format(PluginResources.SupportTooltip, plugin.Name);
                plugin.DocumentationTooltip = string.Format(PluginResources.DocumentationTooltip, plugin.Name);

                pluginsDetails.Add(plugin);
            }

            // An empty result keeps the previous collection instead of replacing it with an empty
            // one.
            if (pluginsDetails.Count > 0)
            {
                InstalledPluginsList = new ObservableCollection<PluginDetails>(pluginsDetails);
            }

            // Requests ascending name order; because the setter ignores equal values, a later
            // reload with the order already "Asc" raises no change.
            SortOrder = "Asc";
            RefreshPluginsCountNumber();
        }
        /// <summary>
        /// The setter has no equality check, so every assignment notifies, even when the value is
        /// the same.
        /// </summary>
        public bool PluginsLoading
        {
            get => _pluginsLoading;
            set
            {
                _pluginsLoading = value;
                OnPropertyChanged(nameof(PluginsLoading));
            }
        }
        private void InstalledPackageInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only NotificationId changes are copied. Plugins are matched on both name and path,
            // so two installs with the same name in different locations stay separate.
            if (e.PropertyName.Equals("NotificationId"))
            {
                var installedPlugin = (PluginPackageInfo)sender;
                var plugin = InstalledPluginsList.FirstOrDefault(p => p.Name.Equals(installedPlugin?.PluginName) && p.Path.Equals(installedPlugin?.Path));

                if (plugin != null)
                {
                    plugin.NotificationId = installedPlugin.NotificationId;
                }
            }
        }
        private void RefreshPluginsCountNumber()
        {
            PluginsCount = InstalledPluginsList.Count;
        }
        /// <summary>
        /// Derives all three update indicators from the flags. For example, if 1 of 3 plugins has
        /// HasUpdates, this gives 1, true and the update-all tooltip; with none, it gives 0, false
        /// and the no-updates text.
        /// </summary>
        private void RefreshUpdatesNumber()
        {
            UpdatesNumber = InstalledPluginsList.Count(p => p.HasUpdates);
            IsUpdateAllAvailable = UpdatesNumber > 0;
            UpdateAllTooltip = IsUpdateAllAvailable ? PluginResources.UpdateAllTooltip : PluginResources.NoUpdatesAvailable;
        }
        /// <summary>
        /// Restarts the host application only after the user confirms with Yes.
        /// </summary>
        private void Restart(object obj)
        {
            var questionResult = _messageService.AskQuestion(PluginResources.Restart_StudioMessage, PluginResources.Restart);

            if (questionResult == Buttons.Yes)
            {
                _studio.Restart();
            }
        }
        /// <summary>
        /// A null command parameter is ignored; any other value is converted to text and passed to
        /// SortOrder, whose handler treats "asc" in any case as ascending.
        /// </summary>
        private void Sort(object sortOrder)
        {
            if (sortOrder == null)
            {
                return;
            }

            SortOrder = sortOrder.ToString();
        }

        /// <summary>
        /// Unknown notification ids are ignored by the null-conditional call.
        /// </summary>
        private void StartedUpdateFromNotification(Notification notification)
        {
            var plugin = InstalledPluginsList.FirstOrDefault(p => p.NotificationId.Equals(notification.Id));
            plugin?.ShowDownloadStarted();
        }

        private void SubscribeToNotificationService()
        {
            // Without a notification service, download progress from notifications is not shown.
            if (_appStoreIntegration.NotificationService == null)
            {
                return;
            }

            _appStoreIntegration.NotificationService.FinishedUpdateFromNotification += FinishedUpdateFromNotification;
            _appStoreIntegration.NotificationService.StartedUpdateFromNotification += StartedUpdateFromNotification;
        }
        /// <summary>
        /// The filtered list is copied first, so changes to the collection during the awaits cannot
        /// break the loop. Plugins update one at a time, and UpdatePlugin catches failures from the
        /// service call, so one failure does not stop the rest.
        /// </summary>
        private async void UpdatePlugins(object obj)
        {
            var plugins = InstalledPluginsList.Where(p => p.HasUpdates && p.IsPluginCompatible).ToList();

            foreach (var plugin in plugins)
            {
                await UpdatePlugin(plugin);
            }
        }

        /// <summary>
        /// Plugins without a store Id have no share link, so nothing is copied. Otherwise the
        /// clipboard gets the base URL, "/plugin/", the Id, and a lang query taken from the parent
        /// of the UI language.
        /// </summary>
        private void SharePlugin(IPluginDetails selectedPlugin)
        {
            if (string.IsNullOrEmpty(selectedPlugin.Id))
            {
                return;
            }

            _clipboard.SetText(string.Format("{0}/plugin/{1}?lang={2}", _serviceUtils.AppStoreBaseUrl, selectedPlugin.Id, UserInterfaceOptions.UILanguage.Parent));
        }
    }
}
