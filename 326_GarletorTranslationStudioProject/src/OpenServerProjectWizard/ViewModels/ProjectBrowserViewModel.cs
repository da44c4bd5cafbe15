/*
 * Lists the projects on a server, filtered by organization, status, due date, subfolder inclusion
 * and search term. Setting Server starts a logon through ServerConnectionService and loads
 * organizations into ResourceGroupViewModels, which selects the first group and then reapplies
 * saved user preferences. Each filter setter writes into the shared _options and calls
 * OnFilterChanged, which clears the list, cancels any earlier request and fetches projects with
 * those options. Two loading flags keep IsInProgress true while either the organization load or
 * the project load is running. Sorting is reapplied to each new collection view, and any change
 * the user makes to it is written back to settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Services;
using Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Commands;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;
using ProjectStatus = Garletor.ProjectApi.Server.Model.ProjectStatus;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels
{
    public class ProjectBrowserViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Keys in the settings group. The first three are written by SaveUserPreferences and the
        /// sort key by OnSortDescriptionCollectionChanged, and all four are read back in
        /// LoadUserPreferences.
        /// </summary>
        private const string ShowItemsInSubLocationsSettingId = "ShowItemsInSubLocations";
        private const string SelectedProjectStatusSettingId   = "SelectedProjectStatus";
        private const string SelectedDueDateSettingId         = "SelectedDueDate";
        private const string SortingSettingsId                = "SortingSettings";

        private const string ProjectsFilterBrowserGroupId = "ProjectFilterBrowserControl";
        
        /// <summary>
        /// Filter state passed to GetServerProjects on every reload. Setters update it before
        /// calling OnFilterChanged, so each request sees the current values.
        /// </summary>
        private readonly ProjectBrowserFilterOptions _options;
        private readonly IGroupShareProjectsService _projectsService;
        private readonly ISettingsGroup _settings;

        /// <summary>
        /// Each load cancels and replaces its own source, so a newer organization or project load
        /// cancels the token held by the earlier one. The resulting OperationCanceledException is
        /// ignored.
        /// </summary>
        private CancellationTokenSource _orgsCancellationTokenSource;
        private CancellationTokenSource _projectsCancellationTokenSource;

        private ResourceGroupViewModel _selectedResourceGroupViewModel;
        private List<ResourceGroupViewModel> _resourceGroupViewModels;

        /// <summary>
        /// Returned by Statuses while no list has been assigned.
        /// </summary>
        private readonly IList<ProjectStatus> _projectStatuses =
            new List<ProjectStatus>
            {
                ProjectStatus.NotStarted, ProjectStatus.InProgress, ProjectStatus.Completed
            };

        private string _searchText = string.Empty;
        private bool _isResourceGroupsLoading;
        private bool _isProjectsLoading;

        /// <summary>
        /// Resolves its dependencies from the plugin manager and the active Studio window. Settings
        /// are null when GlobalServices.UserSettingsService is null, and then preferences are
        /// neither loaded nor saved.
        /// </summary>
        public ProjectBrowserViewModel() : this(
            new GroupShareProjectsService(
                StudioPluginManager.Resolve<IProjectServerCommuteClientFactory>(),
                StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IProjectManagementService>(),
                StudioPluginManager.Resolve<Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.IUserManagerClientFactory>()),
            GlobalServices.UserSettingsService?.UserSettings.GetSettingsGroup(ProjectsFilterBrowserGroupId))
        {

        }
        /// <summary>
        /// Nothing is fetched here; loading starts only when Server is assigned.
        /// </summary>
        public ProjectBrowserViewModel(IGroupShareProjectsService projectService, ISettingsGroup settings)
        {
            _projectsService = projectService;
            _settings        = settings;

            _options = new ProjectBrowserFilterOptions();

            // Because the list is empty, this raises change notification without selecting a
            // group.
            ResourceGroupViewModels = new List<ResourceGroupViewModel>();
            SelectedItemChangedCommand = new RelayCommand(OnSelectedItemChanged, () => true);

            SearchCommand = new SearchTreeCommand();
        }

        /// <summary>
        /// A new list of every DueDate value is built on each read.
        /// </summary>
        public IList<DueDate> DueDateOptions =>
            Enum.GetValues(typeof(DueDate)).Cast<DueDate>().ToList();

        public bool IncludeSubfolders
        {
            get => Get(() => IncludeSubfolders);
            set
            {
                // The option is written before Set, so it is stored even when the value is
                // unchanged and no reload follows.
                _options.ShowItemsInSubFolders = value;

                if (Set(() => IncludeSubfolders, value))
                    OnFilterChanged();
            }
        }

        public ICommand SearchCommand { get; }

        public string SearchText
        {
            get => _searchText;
            // No PropertyChanged is raised here; the setter only runs SearchCommand with this view
            // model as parameter. Server-side filtering goes through SearchTerm instead.
            set 
            { 
                _searchText = value; 
                SearchCommand?.Execute(this); 
            } 
        }

        public bool IsInProgress
        {
            get => Get(() => IsInProgress);
            set => Set(() => IsInProgress, value);
        }

        public bool IsWarningMessageVisible
        {
            get => Get(() => IsWarningMessageVisible);
            set => Set(() => IsWarningMessageVisible, value);
        }

        /// <summary>
        /// Plain auto-property with no change notification. WaitForServerChangedAsync assigns it,
        /// and OnFilterChanged and ErrorMessage read it.
        /// </summary>
        public LogonStatus LogonStatus { get; set; }

        public string SearchTerm
        {
            get => Get(() => SearchTerm);
            set
            {
                if (Set(() => SearchTerm, value))
                {
                    _options.SearchTerm = value;
                    OnFilterChanged();
                }
            }
        }

        public DueDate SelectedDueDate
        {
            get => Get(() => SelectedDueDate);
            set
            {
                if (Set(() => SelectedDueDate, value))
                {
                    // Turns the choice into a date range starting at midnight of today's date. For
                    // day D, OverDue has no start and ends at D, WithinAWeek spans D to D+7, and
                    // WithinAMonth spans D to D+30. A value with no matching case leaves the
                    // previous range in place but still reloads.
                    switch (value)
                    {
                        case DueDate.All:
                            _options.StartDueDate = null;
                            _options.EndDueDate = null;
                            break;

                        case DueDate.OverDue:
                            _options.StartDueDate = null;
                            _options.EndDueDate = DateTime.Now.Date;
                            break;

                        case DueDate.WithinAWeek:
                            _options.StartDueDate = DateTime.Now.Date;
                            _options.EndDueDate = DateTime.Now.AddDays(7).Date;
                            break;

                        case DueDate.WithinAMonth:
                            _options.StartDueDate = DateTime.Now.Date;
                            _options.EndDueDate = DateTime.Now.AddDays(30).Date;
                            break;
                    }

                    OnFilterChanged();
                }
            }
        }

        public ICommand SelectedItemChangedCommand { get; }

        public IList<ProjectStatus> SelectedItems
        {
            get => Get(() => SelectedItems);
            set => Set(() => SelectedItems, value);
        }

        public ServerProject SelectedProject
        {
            get => Get(() => SelectedProject);
            set => Set(() => SelectedProject, value);
        }

        public ProjectStatus SelectedProjectStatus
        {
            get { return Get(() => SelectedProjectStatus); }
            set
            {
                // Holds the OR of the selected statuses, computed by OnSelectedItemChanged. A
                // change triggers a reload.
                if (Set(() => SelectedProjectStatus, value))
                    OnFilterChanged();
            }
        }

        public List<ResourceGroupViewModel> ResourceGroupViewModels
        {
            get => _resourceGroupViewModels;
            // The list must not be null. A non-empty list selects and expands its first group, and
            // through SelectedResourceGroupViewModel this sets the location path and reloads
            // projects. Notification is raised only after that.
            set
            {
                _resourceGroupViewModels = value;

                if (value.Count > 0)
                {
                    SelectedResourceGroupViewModel = value[0];
                    SelectedResourceGroupViewModel.IsExpanded = true;
                }

                RaisePropertyChanged(nameof(ResourceGroupViewModels));
            }
        }

        public ResourceGroupViewModel SelectedResourceGroupViewModel
        {
            get => _selectedResourceGroupViewModel;
            set
            {
                // Null and the current instance are ignored, so reselecting the same group does
                // not reload. Only the new group's IsSelected is set here.
                if (_selectedResourceGroupViewModel != value && value != null)
                {
                    _selectedResourceGroupViewModel = value;
                    _selectedResourceGroupViewModel.IsSelected = true;

                    // A group without a path falls back to the root "/".
                    _options.LocationPath = value.Path ?? "/";
                    SelectedResourceGroupName = value.Name ?? string.Empty;

                    OnFilterChanged();
                }
            }
        }

        public string SelectedResourceGroupName
        {
            get => Get(() => SelectedResourceGroupName);
            set => Set(() => SelectedResourceGroupName, value);
        }

        public Uri Server
        {
            get => Get(() => Server);
            set
            {
                // Only an actual change starts the reload. The task is not awaited, so the setter
                // returns at the reload's first await.
                if (Set(() => Server, value))
                    WaitForServerChangedAsync();
            }
        }

        public IServerConnectionService ServerConnectionService
        {
            get => Get(() => ServerConnectionService);
            set
            {
                // Moves the ServerConnectionsChanged handler from the old service to the new one.
                // The new value is expected to be non-null, because the handler is attached to it
                // without a check.
                if (ServerConnectionService != null)
                    ServerConnectionService.ServerConnectionsChanged -= OnServerConnectionsChanged;

                Set(() => ServerConnectionService, value);

                ServerConnectionService.ServerConnectionsChanged += OnServerConnectionsChanged;
            }
        }

        public ServerProject[] ServerProjects
        {
            get => Get(() => ServerProjects);
            set
            {
                // Each new array gets its default collection view, and assigning it to
                // SortedProjects reapplies the saved sort.
                if (Set(() => ServerProjects, value))
                    SortedProjects = CollectionViewSource.GetDefaultView(value);
            }
        }

        public ICollectionView SortedProjects
        {
            get => Get(() => SortedProjects);
            private set
            {
                if (Set(() => SortedProjects, value))
                {
                    // The handler is detached before RestoreSorting adds the saved sort and
                    // attached again afterwards. This keeps that add from firing
                    // OnSortDescriptionCollectionChanged and writing the same value back to
                    // settings.
                    UnregisterFromSortDescriptionsCollectionChanged();

                    RestoreSorting();

                    RegisterToSortDescriptionsCollectionChanged();
                }
            }
        }

        public SortDescription SortDescription
        {
            get => Get(() => SortDescription);
            set => Set(() => SortDescription, value);
        }

        public Dictionary<string, ListSortDirection> SortingCriteria
        {
            get => Get(() => SortingCriteria);
            set => Set(() => SortingCriteria, value);
        }

        public IList<ProjectStatus> Statuses
        {
            // Falls back to NotStarted, InProgress and Completed until a list is assigned.
            get => Get(() => Statuses) ?? _projectStatuses;
            set => Set(() => Statuses, value);
        }

        public string WarningMessage
        {
            get => Get(() => WarningMessage);
            set => Set(() => WarningMessage, value);
        }
        
        private void ClearWarning()
        {
            IsWarningMessageVisible = false;
        }

        /// <summary>
        /// Called after every organization load that got past logon. Assigning IncludeSubfolders
        /// and SelectedDueDate below can each trigger a reload.
        /// </summary>
        private void LoadUserPreferences()
        {
            // Without user settings the filters keep their defaults, from the root of the tree.
            if (_settings == null)
            {
                _options.LocationPath = "/";
                _options.SearchTerm = string.Empty;
                return;
            }

            try
            {
                LoadStatus();
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // A stored status list that fails to deserialize is removed and read again. A
                // second failure is not caught here.
                _settings.RemoveSetting(SelectedProjectStatusSettingId);
                LoadStatus();
            }

            // The status list is in the options before any setter below starts a reload.
            _options.StatusList = SelectedItems;
            // ORs the statuses into SelectedProjectStatus, which reloads if the combined value
            // changed.
            OnSelectedItemChanged();

            IncludeSubfolders =
                (bool)_settings.GetSetting(ShowItemsInSubLocationsSettingId, true);

            SelectedDueDate = (DueDate)_settings.GetSetting(SelectedDueDateSettingId, DueDate.All);

            // Stored as a tuple of property name and direction, defaulting to Name ascending.
            var (propertyName, listSortDirection) = ((string PropertyName, ListSortDirection Direction))
                _settings.GetSetting(SortingSettingsId, ("Name", ListSortDirection.Ascending));

            // RestoreSorting picks this up and applies it to the next view built from
            // ServerProjects.
            SortDescription = new SortDescription(propertyName, listSortDirection);

            // Writes the final state into the options. No reload follows these assignments, so
            // they take effect at the next filter change.
            _options.ShowItemsInSubFolders = IncludeSubfolders;
            _options.StatusList = SelectedItems;
            _options.LocationPath = "/";
            _options.SearchTerm = string.Empty;
        }

        private void LoadStatus()
        {
            // NotStarted alone is the default, and a stored null is replaced with that same list.
            var selectedProjectStatus = (List<ProjectStatus>) _settings.GetSetting(
                    SelectedProjectStatusSettingId, 
                    new List<ProjectStatus> {ProjectStatus.NotStarted});

            if (selectedProjectStatus == null)
            {
                selectedProjectStatus = new List<ProjectStatus>();
                selectedProjectStatus.Add(ProjectStatus.NotStarted);
            }                    

            SelectedItems = selectedProjectStatus;
        }

        /// <summary>
        /// Async void, so setters start it without waiting. The list is cleared first so stale
        /// projects are never shown. It returns with no warning when there is no server, no
        /// location or no successful logon; for example, with LogonStatus.ConnectionFailed the list
        /// simply stays empty.
        /// </summary>
        private async void OnFilterChanged()
        {
            ServerProjects = Array.Empty<ServerProject>();

            if (Server == null ||
                string.IsNullOrEmpty(Server.AbsoluteUri) ||
                string.IsNullOrEmpty(_options.LocationPath) ||
                LogonStatus != LogonStatus.OK)
                return;

            ClearWarning();

            // In the finally blocks this flag is combined with _isResourceGroupsLoading, so
            // IsInProgress turns false only after both loads have ended.
            _isProjectsLoading = true;
            IsInProgress = true;

            try
            {
                _projectsCancellationTokenSource?.Cancel();

                _projectsCancellationTokenSource = new CancellationTokenSource();

                ServerProjects = await _projectsService.GetServerProjects(
                    Server, _options, _projectsCancellationTokenSource.Token);

                // The previous selection is cleared because it may not be in the new list.
                SelectedProject = null;

                if (ServerProjects.Length == 0)
                    ReportWarning(StringResources.ProjectBrowser_NoProjectsFound);
            }
            catch (OperationCanceledException)
            {
                //Ignore
            }
            catch (Exception)
            {
                // Any failure other than cancellation shows a load warning and leaves the list
                // empty.
                ReportWarning(StringResources.ProjectBrowserControl_FailedToLoadProjects);
            }
            finally
            {
                _isProjectsLoading = false;
                IsInProgress = _isResourceGroupsLoading;

                // Runs after every attempt that passed the early checks, including cancelled and
                // failed ones.
                SaveUserPreferences();
            }
        }

        private void OnSelectedItemChanged()
        {
            // For example, [NotStarted, InProgress] gives NotStarted | InProgress, and an empty
            // list gives None.
            SelectedProjectStatus = SelectedItems.Aggregate(
                ProjectStatus.None, (a, c) => a | c);

            _options.StatusList = SelectedItems;
        }

        /// <summary>
        /// Explains why no projects can be listed. A missing server takes precedence, and OK or any
        /// unlisted status gives an empty string.
        /// </summary>
        private string ErrorMessage()
        {
            string errorMessage;
            if (Server == null)
                return StringResources.ProjectBrowserControl_SelectServer;

            switch (LogonStatus)
            {
                case LogonStatus.ConnectionFailed:
                    errorMessage = StringResources.ProjectBrowserControl_ConnectionFailed;
                    break;
                case LogonStatus.LogonFailed:
                    errorMessage = StringResources.ProjectBrowserControl_LogonFailed;
                    break;
                case LogonStatus.LogonCancelled:
                    errorMessage = StringResources.ProjectBrowserControl_LogonCancelled;
                    break;
                default:
                    errorMessage = string.Empty;
                    break;
            }

            return errorMessage;
        }

        private void ReportWarning(string warningMessage)
        {
            WarningMessage = warningMessage;
            IsWarningMessageVisible = true;
        }

        private async Task WaitForServerChangedAsync()
        {
            // Clears the tree, the projects and the search term before logging on. Clearing
            // SearchTerm reloads only if it was non-empty, and that reload still sees the old
            // LogonStatus.
            ResourceGroupViewModels = new List<ResourceGroupViewModel>();
            ServerProjects = Array.Empty<ServerProject>();
            SearchTerm = string.Empty;

            if (Server == null)
            {
                ReportWarning(ErrorMessage());
                return;
            }

            // LogonStatus is set here, before any project reload, so the check in OnFilterChanged
            // sees the result of this logon.
            LogonStatus = ServerConnectionService.EnsureUserLoggedOn(Server, true);

            if (LogonStatus != LogonStatus.OK)
            {
                ReportWarning(ErrorMessage());
                return;
            }

            ClearWarning();

            _isResourceGroupsLoading = true;
            IsInProgress = true;

            try
            {
                _orgsCancellationTokenSource?.Cancel();

                _orgsCancellationTokenSource = new CancellationTokenSource();

                var resourceGroups = await _projectsService.GetOrganizations(
                    Server, _orgsCancellationTokenSource.Token);

                // Assigning the list selects the first organization, which starts a project reload
                // while _isResourceGroupsLoading is still true.
                ResourceGroupViewModels =
                    resourceGroups.Select(
                        rg => new ResourceGroupViewModel(rg)).ToList();

                // An empty result shows the same warning as a failed load.
                if (resourceGroups.Length == 0)
                    ReportWarning(StringResources.ProjectBrowserControl_FailedToLoadOrgs);
            }
            catch (OperationCanceledException)
            {
                //Ignore
            }
            catch (Exception)
            {
                ReportWarning(StringResources.ProjectBrowserControl_FailedToLoadOrgs);
            }
            finally
            {
                _isResourceGroupsLoading = false;
                IsInProgress = _isProjectsLoading;

                // Runs after success, failure or cancellation, but not after the early returns for
                // a missing server or a failed logon.
                LoadUserPreferences();
            }
        }

        private void SaveUserPreferences()
        {
            if (_settings == null)
                return;

            // Sorting is not saved here; OnSortDescriptionCollectionChanged stores it when the
            // view's sort changes.
            _settings.GetSetting<bool>(ShowItemsInSubLocationsSettingId).Value =
                    IncludeSubfolders;

            _settings.GetSetting<IList<ProjectStatus>>(SelectedProjectStatusSettingId).Value = SelectedItems;

            _settings.GetSetting<DueDate>(SelectedDueDateSettingId).Value = SelectedDueDate;
        }

        private void RestoreSorting()
        {
            // A default SortDescription has a null PropertyName, so nothing is sorted until
            // preferences have been loaded or a sort has been chosen.
            if (SortDescription.PropertyName != null)
            {
                SortedProjects.SortDescriptions.Add(SortDescription);

                UpdateSortingCriteria();
            }
        }

        private void RegisterToSortDescriptionsCollectionChanged()
        {
            // Attaches only when the sort descriptions collection raises change notifications.
            if (SortedProjects.SortDescriptions is INotifyCollectionChanged sortDescriptions)
                sortDescriptions.CollectionChanged += OnSortDescriptionCollectionChanged;
        }

        private void UnregisterFromSortDescriptionsCollectionChanged()
        {
            // SortedProjects is null the first time a view is assigned, so the null check is
            // needed.
            if (SortedProjects?.SortDescriptions is INotifyCollectionChanged sortDescriptions)
                sortDescriptions.CollectionChanged -= OnSortDescriptionCollectionChanged;
        }

        private void OnSortDescriptionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first sort description is kept. Clearing every sort leaves the previous
            // SortDescription and the saved setting unchanged.
            if (sender is SortDescriptionCollection sortDescriptions && sortDescriptions.Count > 0)
            {
                SortDescription = sortDescriptions[0];

                if (_settings != null)
                    _settings.GetSetting<(string, ListSortDirection)>(SortingSettingsId).Value =
                    (SortDescription.PropertyName, SortDescription.Direction);

                UpdateSortingCriteria();
            }
        }

        private void UpdateSortingCriteria()
        {
            // A new dictionary with a single entry is built each time, so Set sees a new instance
            // and raises notification.
            SortingCriteria = new Dictionary<string, ListSortDirection>
            {
                { SortDescription.PropertyName, SortDescription.Direction }
            };
        }

        public void Dispose()
        {
            // Disposes both token sources and detaches from connection changes.
            _orgsCancellationTokenSource?.Dispose();
            _projectsCancellationTokenSource?.Dispose();

            if (ServerConnectionService != null)
                ServerConnectionService.ServerConnectionsChanged -= OnServerConnectionsChanged;

            GC.SuppressFinalize(this);
        }

        private void OnServerConnectionsChanged(object sender, EventArgs e)
        {
            // Reruns the logon and the organization load for the current Server. The task is
            // discarded, so nothing waits on it.
            _ = WaitForServerChangedAsync().ConfigureAwait(false);
        }
    }
}
