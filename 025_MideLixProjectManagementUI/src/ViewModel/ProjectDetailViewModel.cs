/*
 * Holds the data behind one project's detail view. It builds two lists of file rows from the
 * project, one for the source language and one for the target languages, and shows them through
 * grouped, filtered collection views. It also keeps the file selection, the commands and the
 * context menu in step with the rest of the application through the event aggregator. Loading has
 * two phases: Load calls SetupProperties, which fills the first page of files at once and queues
 * the rest on the dispatcher at idle priority. Each event handler acts only when the event carries
 * this project's Guid. The target and source selections exclude each other, and Dispose releases
 * every subscription.
 */
using Microsoft.IdentityModel.Tokens;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.Events;
using SharpCompress;
using Utility = SharpCompress.Utility;
using SelectedProjectChangedEvent = Garletor.ProjectApi.Events.SelectedProjectChangedEvent;
using Garletor.Platform.UI.FlagsControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Reports;
using MideLix.ProjectManagement.UI.Model;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    public class ProjectDetailViewModel : ViewModelBase, IProjectDetailViewModel, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IProjectDataGridItemFactoryStrategy _strategy;
        /// <summary>
        /// Not readonly because OnProjectTypeChanged replaces it with a factory made for the new
        /// project type. Each row created afterwards comes from the new factory.
        /// </summary>
        private IFileDataGridItemFactory _fileDataGridItemFactory;
        private readonly IApplicationDispatcher _dispatcher;
        private readonly ICollectionHelper _collectionHelper;
        private readonly IReportsViewModelBuilder _reportsViewModelBuilder;
        /// <summary>
        /// Built on first read of ReportsViewModel and then kept; it is not rebuilt when the
        /// project changes.
        /// </summary>
        private IReportsViewModel _reportsViewModel;
        private IEnumerable _selectedTargetFiles;
        private IEnumerable _selectedSourceFiles;
        /// <summary>
        /// Set for the length of a nested call from one selection setter into the other. The nested
        /// setter then neither clears the first selection back nor publishes its own
        /// SelectedFilesChangedEvent.
        /// </summary>
        private bool _triggeredFromOtherSet;
        private string _searchText;
        /// <summary>
        /// Page size used with GetPagedProjectFiles. The first load phase shows at most this many
        /// rows per list; the idle phase pages through the rest in steps of this size.
        /// </summary>
        private const int SequenceLength = 25;
        /// <summary>
        /// A new object is assigned on every SetupProperties call. A queued idle callback compares
        /// it with its own captured copy, so only the newest load finishes.
        /// </summary>
        private object _marker;
        /// <summary>
        /// Cached result of the IsLCProjectWithNoManualTask getter. The getter compares it with a
        /// fresh value to detect the change from true to false.
        /// </summary>
        private bool _isLCProjectWithNoManualTask;
        /// <summary>
        /// Folder filter used by FilesFilter. Null shows every row; a list shows only rows whose
        /// local file path exactly equals one of its entries.
        /// </summary>
        private List<string> _filePaths;
        /// <summary>
        /// True from the start of SetupProperties until its idle callback ends. While it is true,
        /// OnFilesCountChangedEvent adds or removes no rows, so a partial load is not treated as
        /// missing files.
        /// </summary>
        private bool _isLoading;
        private readonly IDisposable _filesCountChanged;
        private readonly IDisposable _batchTaskWizardClosed;
        private readonly IDisposable _projectTypeChanged;
        private readonly IDisposable _hasNotifications;
        private readonly IDisposable _notificationsExpanderSelected;
        private readonly IDisposable _projectFilesUpdated;
        private readonly IDisposable _selectedFolderChanged;
        private readonly IDisposable _projectSettingsClosed;
        private readonly IDisposable _openProjectDetail;

        /// <summary>
        /// Only wires dependencies, creates empty collections and commands, and subscribes to
        /// events. No file rows exist until Load is called.
        /// </summary>
        public ProjectDetailViewModel(IProject project, IExpandersViewModel expandersViewModel, IReportsViewModelBuilder reportsViewModelBuilder,
            IEventAggregator eventAggregator, IManagerCommandsService managerCommandsService, IProjectDataGridItemFactoryStrategy strategy,
            IApplicationDispatcher dispatcher, ICollectionHelper collectionHelper)
        {
            _eventAggregator = eventAggregator;
            Project = project;
            ExpandersViewModel = expandersViewModel;
            _reportsViewModelBuilder = reportsViewModelBuilder;
            _managerCommandsService = managerCommandsService;
            _strategy = strategy;
            // The factory is chosen from the project, so Project must be assigned before this
            // line.
            _fileDataGridItemFactory = _strategy.CreateDataGridItemFactory(Project);
            _dispatcher = dispatcher;
            _collectionHelper = collectionHelper;

            ProjectTargetFiles = new ObservableImmutableList<IProjectFileDataGridItemModel>();
            ProjectSourceFiles = new ObservableImmutableList<IProjectFileDataGridItemModel>();

            // These three collections must exist before SetupCommands, because
            // InitializeCommandsList clears and refills them. Rows created later copy the entries
            // of ContextMenuItemsSource.
            FilesCommands = new ObservableCollection<MenuControlCommandModelList>();
            FilesMenuCommands = new ObservableCollection<MenuControlCommandModelList>();
            ContextMenuItemsSource = new ObservableCollection<MenuItem>();

            SetupCommands();

            SelectedRow = 0;
            IsSettingsTabEnabled = false;

            // Each Subscribe returns a token kept in a readonly field for Dispose.
            // FilesCountChangedEvent and BatchTaskWizardClosedOrFinished both go to
            // OnFilesCountChangedEvent, so either one makes this project's rows catch up with its
            // file set.
            _openProjectDetail = _eventAggregator.GetEvent<OpenProjectDetailEvent>().Subscribe(OnOpenProjectDetailEvent);
            _filesCountChanged = _eventAggregator.GetEvent<FilesCountChangedEvent>().Subscribe(x => OnFilesCountChangedEvent(x.Guid));
            _batchTaskWizardClosed = _eventAggregator.GetEvent<BatchTaskWizardClosedOrFinished>().Subscribe(x => OnFilesCountChangedEvent(x.ProjectGuid));
            _projectTypeChanged = _eventAggregator.GetEvent<ProjectTypeChangedEvent>().Subscribe(x => OnProjectTypeChanged(x));
            _hasNotifications = _eventAggregator.GetEvent<HasNotificationsEvent>().Subscribe(x => OnHasNotificationsEvent(x));
            _notificationsExpanderSelected = _eventAggregator.GetEvent<NotificationsExpanderSelectedEvent>().Subscribe(x => OnNotificationsExpanderSelectedEvent(x));
            _projectFilesUpdated = _eventAggregator.GetEvent<ProjectFilesUpdatedEvent>().Subscribe(x => OnProjectFilesUpdatedEvent(x));
            _selectedFolderChanged = _eventAggregator.GetEvent<SelectedFolderChangedEvent>().Subscribe(x => OnSelectedFolderChangedEvent(x));
            _projectSettingsClosed = _eventAggregator.GetEvent<ProjectSettingsClosedEvent>().Subscribe(OnProjectSettingsClosedEvent);
        }

        public void Load()
        {
            // Starts the two-phase file load. Raising Project afterwards makes bindings re-read
            // every property marked DependsUpon(Project), such as FilesCountText and
            // IsSupportedProject.
            SetupProperties();

            RaisePropertyChanged(nameof(Project));
        }

        #region Public properties

        public ProjectType ProjectType => Project.ProjectType;
        public IProject Project { get; }

        public IExpandersViewModel ExpandersViewModel { get; }

        public IReportsViewModel ReportsViewModel
        {
            get
            {
                if (_reportsViewModel == null)
                {
                    _reportsViewModel = _reportsViewModelBuilder.GetReportsViewModel(Project);
                }

                return _reportsViewModel;
            }
        }

        public string Name => Project.Name;

        /// <summary>
        /// Counts only the translatable files of the source language. It is re-read when Project is
        /// raised, as OnFilesCountChangedEvent does after adding or removing rows.
        /// </summary>
        [DependsUpon(nameof(Project))]
        public string FilesCountText => string.Format(StringResources.FilesCountText, Project.GetTranslatableFiles(Project.SourceLanguage).Count());

        public string SearchWatermarkText => StringResources.Watermark_SearchFiles;

        public string SearchText
        {
            get => _searchText;
            // Assigning the same text does nothing. A new text refreshes both views so FilesFilter
            // runs again on every row.
            set
            {
                if (_searchText != value)
                {
                    _searchText = value;
                    RaisePropertyChanged(nameof(SearchText));
                    FilesListItemsTarget.Refresh();
                    FilesListItemsSource.Refresh();
                }
            }
        }

        public bool IsFilesTabEnabled
        {
            get => Get(() => IsFilesTabEnabled);
            set => Set(() => IsFilesTabEnabled, value);
        }

        /// <summary>
        /// A plain property with no change notification, unlike the Get/Set properties around it.
        /// </summary>
        public bool IsSettingsTabEnabled { get; set; }

        public string FilesOverview { get; set; }

        [DependsUpon(nameof(Project))]
        public bool IsSupportedProject => _managerCommandsService.IsProjectSupported(Project);

        [DependsUpon(nameof(Project))]
        public bool IsCloudProjectDownloaded => Project.IsCloudBased;

        public string NotSupportedProjectTitle => StringResources.GroupedFiles_CannotOpenProject;
        public string NotSupportedProjectDescription => StringResources.GroupedFiles_CannotOpenProject_Details;
        public string NotDownloadedCloudProjectTitle => StringResources.GroupedFiles_NotDownloadedCloudProjectTitle;
        public string NotDownloadedCloudProjectDescription => StringResources.GroupedFiles_NotDownloadedCloudProjectDescription;
        public string NotSupportedProjectSwitchToOldView => StringResources.GroupedFiles_CannotOpenProject_SwitchDetails;

        [DependsUpon(nameof(Project))]
        [DependsUpon(nameof(ProjectTargetFiles))]
        public bool IsLCProjectWithNoManualTask
        {
            get
            {
                // True only for an LC project that has no manual tasks and no target rows yet.
                // Once target rows are loaded or tasks exist, it turns false.
                var isLCProjectWithNoManualTask = Project.IsLCProject && (!Project.ManualTasks.Any() && !ProjectTargetFiles.Any());

                // The change from true to false (for example, when target rows arrive after an
                // idle load) rebuilds the commands, announces this project as selected, and
                // re-applies the stored selection. Other changes only update the cache. Because
                // this runs inside a getter, it happens when a binding reads the property after
                // Project or ProjectTargetFiles is raised.
                if (_isLCProjectWithNoManualTask && !isLCProjectWithNoManualTask)
                {
                    _isLCProjectWithNoManualTask = isLCProjectWithNoManualTask;
                    InitializeCommandsList();
                    _eventAggregator.Publish(new SelectedProjectChangedEvent(new List<IProject> { Project }));
                    //Workaround to revert selected files after presenter and viewmodel is reset
                    var storedFiles = _selectedTargetFiles;
                    // If storedFiles is null, the next assignment is ignored by the setter, which
                    // leaves the empty list as the selection.
                    SelectedTargetFiles = new List<IProjectFileDataGridItemModel>();
                    SelectedTargetFiles = storedFiles;
                }
                else
                {
                    _isLCProjectWithNoManualTask = isLCProjectWithNoManualTask;
                }

                return _isLCProjectWithNoManualTask;
            }
        }

        public string NotAssignedStudioTasksTitle => StringResources.GroupedFiles_NotAssignedStudioTasksTitle;

        public string NotAssignedStudioTasksDescription => StringResources.GroupedFiles_NotAssignedStudioTasksDescription;

        public ICommand OpenProjectInCloudCommand { get; set; }

        public string ProjectsView => StringResources.GroupedFiles_CannotOpenProject_ProjectsView;

        [DependsUpon(nameof(Project))]
        public bool IsDownloadProjectToViewDetailsVisible => Project.ProjectType == ProjectType.CloudOnly;

        public string ProjectNotDownloadedText => string.Format(StringResources.ProjectNotDownloadedText, Name);

        [DependsUpon(nameof(SearchText))]
        public bool ClearButonVisible => !string.IsNullOrEmpty(SearchText);

        /// <summary>
        /// Null when Project is null, otherwise true only for projects that are not cloud-based.
        /// </summary>
        public bool? IsReportsTabEnabled => !Project?.IsCloudBased;

        public bool HasNotifications
        {
            get => Get(() => HasNotifications);
            set => Set(() => HasNotifications, value);
        }

        public bool GiveFocusToCell
        {
            get => Get(() => GiveFocusToCell);
            set => Set(() => GiveFocusToCell, value);
        }

        public int SelectedRow
        {
            get => Get(() => SelectedRow);
            set
            {
                // Only a real change is stored; the extra RaisePropertyChanged sends a second
                // notification for SelectedRow.
                if (SelectedRow != value)
                {
                    Set(() => SelectedRow, value);
                    RaisePropertyChanged(nameof(SelectedRow));
                }
            }
        }

        // Implemented so the datagrid can be seen as having more than one item selected
        public IEnumerable SelectedTargetFiles
        {
            get => _selectedTargetFiles;
            set
            {
                // A null assignment is ignored entirely and keeps the previous selection.
                if (value != null)
                {
                    // Unless this call comes from SelectedSourceFiles, any source selection is
                    // cleared first. The flag stops the source setter from clearing this list in
                    // turn.
                    if (!_triggeredFromOtherSet)
                    {
                        _triggeredFromOtherSet = true;
                        SelectedSourceFiles = new List<IProjectFileDataGridItemModel>();
                        _triggeredFromOtherSet = false;
                    }

                    var valueItems = value.OfType<IProjectFileDataGridItemModel>();
                    // A selection is accepted only if all its rows share one LanguageDisplayName.
                    // An empty selection passes, because All is true on an empty sequence.
                    if (valueItems.All(ai => Equals(ai.LanguageDisplayName, valueItems.FirstOrDefault()?.LanguageDisplayName)))
                    {
                        _selectedTargetFiles = value;
                        if (!_triggeredFromOtherSet)
                        {
                            var selectedFileItemModels = valueItems.ToList();
                            var projectFileEnumerable = selectedFileItemModels.Select(v => v.ProjectFile).ToList();
                            // Published with isSource false. It is skipped when the source setter
                            // is only clearing this list, so clearing does not announce an empty
                            // target selection.
                            _eventAggregator.Publish(new SelectedFilesChangedEvent(Project.Guid, projectFileEnumerable, false));
                        }

                        RaisePropertyChanged(nameof(SelectedTargetFiles));
                    }
                    else
                    {
                        //Workaround to update GroupView with selected items  
                        _dispatcher.BeginInvoke(new Action(() =>
                        {
                            // Reads the getter, which still returns the previous accepted
                            // selection, and stores it as a list of row models.
                            _selectedTargetFiles = SelectedTargetFiles.OfType<IProjectFileDataGridItemModel>().ToList();
                            RaisePropertyChanged(nameof(SelectedTargetFiles));
                        }));
                    }
                }
            }
        }

        public IEnumerable SelectedSourceFiles
        {
            get => _selectedSourceFiles;
            set
            {
                // A null assignment is ignored. Any other value is stored without the
                // single-language check that applies to target files.
                if (value != null)
                {
                    _selectedSourceFiles = value;
                    if (!_triggeredFromOtherSet)
                    {
                        // Clears the target selection while the flag stops the target setter from
                        // clearing this list or publishing. Then the source selection is published
                        // with isSource true.
                        _triggeredFromOtherSet = true;
                        SelectedTargetFiles = new List<IProjectFileDataGridItemModel>();
                        _triggeredFromOtherSet = false;

                        var selectedFileItemModels = value.OfType<IProjectFileDataGridItemModel>().ToList();
                        var projectFileEnumerable = selectedFileItemModels.Select(p => p.ProjectFile).ToList();
                        _eventAggregator.Publish(new SelectedFilesChangedEvent(Project.Guid, projectFileEnumerable, true));
                    }

                    // The change notification is queued on the dispatcher instead of being raised
                    // inside the setter.
                    _dispatcher.BeginInvoke(new Action(() => RaisePropertyChanged(nameof(SelectedSourceFiles))));
                }
            }
        }

        public Dictionary<string, System.Drawing.Image> SourceLanguageFlag
        {
            get
            {
                // A new dictionary is built on every read. It holds one entry, keyed by the source
                // language's display name.
                var sLanguage = Project.SourceLanguage;
                var flag = new FlagResources(sLanguage).Image;
                return new Dictionary<string, System.Drawing.Image>
                {
                    { sLanguage.DisplayName, flag }
                };
            }
        }

        public Dictionary<string, System.Drawing.Image> TargetLanguagesFlags
        {
            get
            {
                var targetLanguagesFlags = new Dictionary<string, System.Drawing.Image>();
                // Add throws if two target languages share a DisplayName, because each display
                // name becomes a dictionary key.
                foreach (var language in Project.TargetLanguages)
                {
                    var flag = new FlagResources(language).Image;
                    targetLanguagesFlags.Add(language.DisplayName, flag);
                }

                return targetLanguagesFlags;
            }
        }

        /// <summary>
        /// WPF gives one default view per collection instance. Once ProjectTargetFiles is replaced
        /// by a new list, this returns a new view without grouping or filter until
        /// InitializeGroupsAndFilters runs.
        /// </summary>
        public ICollectionView FilesListItemsTarget => CollectionViewSource.GetDefaultView(ProjectTargetFiles);

        public ICollectionView FilesListItemsSource => CollectionViewSource.GetDefaultView(ProjectSourceFiles);

        public ObservableImmutableList<IProjectFileDataGridItemModel> ProjectTargetFiles { get; set; }

        public ObservableImmutableList<IProjectFileDataGridItemModel> ProjectSourceFiles { get; set; }

        public DelegateCommand ClearCommand { get; set; }

        public DelegateCommand DisabledCommand { get; set; }

        public DelegateCommand SwitchToOldViewCommand { get; set; }

        public DelegateCommand<object> SortingCommand { get; set; }

        public ICommand DownloadCloudProjectCommand { get; set; }

        public ICommand ToggleChildFilesCommand { get; set; }

        public ObservableCollection<MenuItem> ContextMenuItemsSource { get; private set; }

        public List<MenuControlCommandModel> CommandsList { get; private set; }

        public ObservableCollection<MenuControlCommandModelList> FilesCommands
        {
            get => Get(() => FilesCommands);
            private set => Set(() => FilesCommands, value);
        }

        public ObservableCollection<MenuControlCommandModelList> FilesMenuCommands
        {
            get => Get(() => FilesMenuCommands);
            private set => Set(() => FilesMenuCommands, value);
        }

        public string SortColumnName
        {
            get => Get(() => SortColumnName);
            set => Set(() => SortColumnName, value);
        }

        public ListSortDirection SortDirection
        {
            get => Get(() => SortDirection);
            set => Set(() => SortDirection, value);
        }

        #endregion Public properties

        /// <summary>
        /// The first phase runs at once: it resets both lists, loads up to 25 rows each and applies
        /// the saved sort. The second phase runs at ApplicationIdle and loads the remaining files
        /// and the child rows. The group and filter setup is called before the idle callback can
        /// run, because it binds to the collection instances created here.
        /// </summary>
        private void SetupProperties()
        {
            _isLoading = true;

            var marker = new object();
            _marker = marker;
            InitInitialSourceFiles();
            InitInitialTargetFiles();
            HandleSortingDetails();
            _dispatcher.BeginInvoke(new Action(() =>
            {
                // A later SetupProperties call has replaced _marker, so this stale callback stops.
                // The newer callback then loads the files and clears _isLoading.
                if (marker != _marker)
                    return;

                InitSourceFiles();
                InitTargetFiles();

                // Normally would only need this in the ProjectTargetFiles.
                // However, in some cases, we can have source with no target, so need to do it for ProjectSourceFiles as well
                var childFiles = new List<IProjectFileDataGridItemModel>();
                // Child rows are appended after all top-level rows in one DoAddRange. Example: two
                // target rows with three children each add six rows. Child rows exist only after
                // this idle phase, not in the first page.
                foreach (var targetFile in ProjectTargetFiles)
                    childFiles.AddRange(targetFile.ChildFiles);
                if (childFiles.Any())
                    ProjectTargetFiles.DoAddRange(_ => childFiles);

                childFiles.Clear();
                foreach (var sourceFile in ProjectSourceFiles)
                    childFiles.AddRange(sourceFile.ChildFiles);
                if (childFiles.Any())
                    ProjectSourceFiles.DoAddRange(_ => childFiles);

                _isLoading = false;

            }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            InitializeGroupsAndFilters();
        }

        private void InitializeGroupsAndFilters()
        {
            // The group description and filter are added only to a view that has none. This avoids
            // duplicate grouping when a load keeps an empty collection and so the same view. Rows
            // are grouped by LanguageDisplayName.
            if (FilesListItemsSource.GroupDescriptions.Count == 0)
            {
                FilesListItemsSource.GroupDescriptions.Add(new PropertyGroupDescription(nameof(IProjectFileDataGridItemModel.LanguageDisplayName)));
                FilesListItemsSource.Filter = FilesFilter;
            }

            if (FilesListItemsTarget.GroupDescriptions.Count == 0)
            {
                FilesListItemsTarget.GroupDescriptions.Add(new PropertyGroupDescription(nameof(IProjectFileDataGridItemModel.LanguageDisplayName)));
                FilesListItemsTarget.Filter = FilesFilter;
            }
        }

        private void SetupCommands()
        {
            ClearCommand = new DelegateCommand(ClearCommandExecute, () => true);
            SwitchToOldViewCommand = new DelegateCommand(SwitchCommandExecute, () => true);
            DisabledCommand = new DelegateCommand(() => { }, () => false);
            // Runs the OpenForTranslation command of each command list that has one, passing the
            // first selected target row.
            RowDoubleClickCommand = new DelegateCommand(() =>
            {
                foreach (var commandList in FilesCommands)
                {
                    var openCommand = commandList.FirstOrDefault(a => a.Id != null && a.Id.Equals(ActionNames.OpenForTranslation.ToString()));
                    // An empty selection yields no file, and then nothing is opened. The null check
                    // in CanExecute does not guard against an empty list.
                    var selectedFile = SelectedTargetFiles?.OfType<IProjectFileDataGridItemModel>().FirstOrDefault();
                    if (selectedFile != null)
                        openCommand?.Command.Execute(selectedFile);
                }
            }, () => SelectedTargetFiles != null);
            SortingCommand = new DelegateCommand<object>(SaveSortOption);
            // CanExecute looks the cloud command up in CommandsList on every query, so it follows
            // the latest InitializeCommandsList.
            DownloadCloudProjectCommand = new DelegateCommand(OnDownloadCloudProject, CanDownloadProject);
            OpenProjectInCloudCommand = new DelegateCommand(OnOpenProjectInCloud);
            ToggleChildFilesCommand = new DelegateCommand<object>(OnToggleChildFiles);
            // Builds CommandsList, the file commands and the context menu before any row exists,
            // so each row can copy the menu entries when it is created.
            InitializeCommandsList();
        }

        /// <summary>
        /// The argument is expected to be a row model. Each of its child rows becomes visible or
        /// hidden to match the parent's IsChildrenExpanded state.
        /// </summary>
        private void OnToggleChildFiles(object args)
        {
            var selectedItem = args as IProjectFileDataGridItemModel;

            Utility.ForEach(selectedItem.ChildFiles, c => c.IsItemVisible = selectedItem.IsChildrenExpanded);
        }

        /// <summary>
        /// Two paths. A DataGrid sorting event saves that column's sort path and direction. Any
        /// other argument switches the current direction for SortColumnName; for example, Ascending
        /// becomes Descending, which is saved, applied and then stored in SortDirection. Both paths
        /// re-sort both file lists through the collection helper.
        /// </summary>
        private void SaveSortOption(object args)
        {
            if (args is DataGridSortingEventArgs e)
            {
                _collectionHelper.SaveSortOption(e.Column.SortMemberPath, e.Column.SortDirection.Value);
                _collectionHelper.ApplySortingSettings(ProjectTargetFiles, ProjectSourceFiles);
            }
            else
            {
                var direction = SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;

                _collectionHelper.SaveSortOption(SortColumnName, direction);
                _collectionHelper.ApplySortingSettings(ProjectTargetFiles, ProjectSourceFiles);
                SortDirection = direction;
                RaisePropertyChanged(nameof(SortDirection));
            }
        }

        public DelegateCommand RowDoubleClickCommand { get; set; }

        private void InitInitialSourceFiles()
        {
            // A non-empty list is replaced by a new instance; an empty one is reused, which keeps
            // its view and grouping. Unsupported projects end with an empty list.
            if (ProjectSourceFiles == null || ProjectSourceFiles.Any())
            {
                ProjectSourceFiles = new ObservableImmutableList<IProjectFileDataGridItemModel>();
            }

            if (!IsSupportedProject)
            {
                return;
            }

            LoadSequenceProjectFiles(Project.SourceLanguage, ProjectSourceFiles);
            RaisePropertyChanged(nameof(ProjectSourceFiles));
        }

        private void InitInitialTargetFiles()
        {
            if (ProjectTargetFiles == null || ProjectTargetFiles.Any())
            {
                ProjectTargetFiles = new ObservableImmutableList<IProjectFileDataGridItemModel>();
            }

            if (!IsSupportedProject)
            {
                return;
            }

            // always use the first target language in the list to sort the list instead of Drarovex default ascending order
            var targetLanguages = Project.TargetLanguages.OrderBy(l => l.DisplayName).ToList();

            // removes non existing files target language from previous selection
            targetLanguages.RemoveAll(tl => Project.GetProjectFiles(tl).Any() == false);

            if (targetLanguages.Any())
            {
                LoadSequenceProjectFiles(targetLanguages.First(), ProjectTargetFiles);
                RaisePropertyChanged(nameof(ProjectTargetFiles));
            }
        }

        /// <summary>
        /// Applies the saved sort to both lists and copies the saved direction and column into the
        /// bound properties.
        /// </summary>
        private void HandleSortingDetails()
        {
            _collectionHelper.ApplySortingSettings(ProjectTargetFiles, ProjectSourceFiles);

            SortDirection = _collectionHelper.GetSortDirection();
            // Assigning an empty name first means the next assignment changes the stored value
            // whenever the saved name is not empty.
            SortColumnName = string.Empty;
            SortColumnName = _collectionHelper.GetColumnName();
            RaisePropertyChanged(nameof(SortColumnName));
            RaisePropertyChanged(nameof(SortDirection));
        }

        private void InitSourceFiles()
        {
            if (ProjectSourceFiles == null)
            {
                ProjectSourceFiles = new ObservableImmutableList<IProjectFileDataGridItemModel>();
            }

            if (!IsSupportedProject)
            {
                return;
            }

            // Skips as many files as the first phase loaded, so paging continues after the rows
            // already shown.
            LoadRemainingFilesFromLanguage(ProjectSourceFiles, Project.SourceLanguage, ProjectSourceFiles.Count);
        }

        private void InitTargetFiles()
        {
            if (ProjectTargetFiles == null)
            {
                ProjectTargetFiles = new ObservableImmutableList<IProjectFileDataGridItemModel>();
            }

            if (!IsSupportedProject)
            {
                return;
            }

            // always use the first target language in the list to sort the list instead of Drarovex default ascending order
            var targetLanguages = Project.TargetLanguages.OrderBy(l => l.DisplayName).ToList();

            // removes non existing files target language from previous selection
            targetLanguages.RemoveAll(tl => !Project.GetProjectFiles(tl).Any());

            if (targetLanguages.Any())
            {
                // The skip count is the number of rows from the first phase, which are all from
                // the first language. All files of the other languages are then appended without
                // paging.
                LoadRemainingFilesFromLanguage(ProjectTargetFiles, targetLanguages.First(), ProjectTargetFiles.Count);
                LoadFilesFromRemainingLanguages(ProjectTargetFiles, targetLanguages);
            }
        }

        private void LoadFilesFromRemainingLanguages(ICollection<IProjectFileDataGridItemModel> projectTargetFiles, List<Language> targetLanguages)
        {
            // The first language is skipped because the paged load already covered it. The
            // factory's Language is set before each language's rows are created, so every row is
            // built for its own language.
            foreach (var language in targetLanguages.Skip(1))
            {
                _fileDataGridItemFactory.Language = language;

                var languageProjectFilesList = Project.GetProjectFiles(language).ToList();
                foreach (var projectFile in languageProjectFilesList)
                {
                    var fileModel = _fileDataGridItemFactory.CreateFileListItem(projectFile);
                    
                    Utility.ForEach(ContextMenuItemsSource, c => { fileModel.ContextMenuItemsSource.Add(c); });

                    projectTargetFiles.Add(fileModel);
                }
            }
        }

        /// <summary>
        /// Pages in steps of 25 from the given offset until a page comes back empty, then creates
        /// every row. Example: 60 files and skip 25 give pages of 25 and 10, then an empty page,
        /// which adds 35 rows. The loop ends only when GetPagedProjectFiles returns an empty page.
        /// </summary>
        private void LoadRemainingFilesFromLanguage(ObservableImmutableList<IProjectFileDataGridItemModel> projectFiles, Language language, int skip)
        {
            var remainingProjectFiles = new List<IProjectFile>();
            _fileDataGridItemFactory.Language = language;

            IList<IProjectFile> pagedProjectFiles;

            while ((pagedProjectFiles = Project.GetPagedProjectFiles(language, SequenceLength, skip)).Count != 0)
            {
                skip += pagedProjectFiles.Count;
                remainingProjectFiles.AddRange(pagedProjectFiles);
            }

            foreach (var projectFile in remainingProjectFiles)
            {
                var fileModel = _fileDataGridItemFactory.CreateFileListItem(projectFile);
                
                Utility.ForEach(ContextMenuItemsSource, c => { fileModel.ContextMenuItemsSource.Add(c); });

                projectFiles.Add(fileModel);
            }
        }

        /// <summary>
        /// Loads only the first page, at offset 0, of up to 25 files. The factory's Language is set
        /// only when that page has files.
        /// </summary>
        private void LoadSequenceProjectFiles(Language language, ObservableImmutableList<IProjectFileDataGridItemModel> projectFiles)
        {
            var skip = 0;
            var pagedProjectFiles = Project.GetPagedProjectFiles(language, SequenceLength, skip);
            if (pagedProjectFiles.Count > 0)
            {
                _fileDataGridItemFactory.Language = language;
                foreach (var projectFile in pagedProjectFiles)
                {
                    var fileModel = _fileDataGridItemFactory.CreateFileListItem(projectFile);
                    
                    Utility.ForEach(ContextMenuItemsSource, c => { fileModel.ContextMenuItemsSource.Add(c); });

                    projectFiles.Add(fileModel);
                }
            }
        }

        /// <summary>
        /// Shows a row when both tests pass. First, the search text is empty, or the name or any
        /// child name contains it, ignoring case; for example, "read" matches Readme.docx. Second,
        /// there is no folder filter, or the local file path equals one of _filePaths. An empty
        /// path list hides every row.
        /// </summary>
        private bool FilesFilter(object item)
        {
            var file = item as IProjectFileDataGridItemModel;

            return
                (string.IsNullOrEmpty(SearchText) || file.Name.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) !=
                 -1 || file.ChildFiles.Any(c => c.Name.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) != -1)) &&
                (_filePaths == null || _filePaths.Any(f => file.ProjectFile.LocalFilePath.Equals(f)));
        }

        private void ClearCommandExecute()
        {
            // Uses the setter, so both views refresh and the clear button's visibility changes.
            SearchText = string.Empty;
        }

        private void SwitchCommandExecute()
        {
            _eventAggregator.Publish(new SwitchToProjectsViewEvent());
        }

        private void InitializeCommandsList()
        {
            // The collections are cleared and refilled rather than replaced, so bindings keep the
            // same instances.
            CommandsList = _managerCommandsService.GetCommandsList();
            var filesCommandList = _managerCommandsService.GetFilesCommands(Project);

            FilesCommands.Clear();

            foreach (var command in filesCommandList)
            {
                FilesCommands.Add(command);
            }

            filesCommandList = _managerCommandsService.GetFilesMenuCommands(Project);
            FilesMenuCommands.Clear();
            foreach (var command in filesCommandList)
            {
                FilesMenuCommands.Add(command);
            }

            // Each files-menu list becomes one context menu entry. A list with one command maps
            // straight to that command. A list with more than one becomes a submenu with an item
            // per command and no command of its own.
            var menuItems = FilesMenuCommands.Select(command => new ContextMenuModel(command.Title,
                command.Count > 1 ? null : command[0].Command,
                command.Image,
                command.Count > 1
                    ? command.Select(a
                        => new ContextMenuModel(a.CommandName, a.Command, a.Icon)).ToList()
                    : null)).ToList();

            // When the service returns no menu items, ContextMenuItemsSource keeps its previous
            // contents. Rows created earlier keep the items they copied at creation, even after
            // the context menu is rebuilt.
            if (menuItems.Any())
            {
                var contextMenuItems = _managerCommandsService.GetContextMenuItems(menuItems);

                ContextMenuItemsSource.Clear();

                foreach (var menuItem in contextMenuItems)
                {
                    ContextMenuItemsSource.Add(menuItem);
                }
            }
        }

        private void OnProjectSettingsClosedEvent(ProjectSettingsClosedEvent e)
        {
            // For this project only, the commands are rebuilt after settings close, and the
            // current target selection is applied again.
            if (e.ProjectId == Project.Guid)
            {
                InitializeCommandsList();
                //Workaround to revert selected files after presenter and viewmodel is reset
                var storedFiles = _selectedTargetFiles;
                SelectedTargetFiles = new List<IProjectFileDataGridItemModel>();
                SelectedTargetFiles = storedFiles;
            }
        }

        private void OnFilesCountChangedEvent(Guid guid)
        {
            // Ignored during a load so a partial list is not changed. New rows are added before
            // missing ones are removed.
            if (guid == Project.Guid && !_isLoading)
            {
                AddNewFiles();
                RemoveFiles();

                //needed to update FilesCount
                RaisePropertyChanged(nameof(Project));
            }
        }

        private void OnProjectTypeChanged(ProjectTypeChangedEvent projectTypeEvent)
        {
            if (Project.Guid == projectTypeEvent.Project.Guid)
            {
                // The factory is replaced before reloading, so every row in the rebuilt lists
                // comes from the factory for the new type. Invoke waits for the first load phase
                // to finish before ProjectType and Project are raised.
                _fileDataGridItemFactory = _strategy.CreateDataGridItemFactory(Project);
                
                _dispatcher.Invoke(new Action(SetupProperties));

                RaisePropertyChanged(nameof(ProjectType));
                RaisePropertyChanged(nameof(Project));
            }
        }

        private void OnSelectedFolderChangedEvent(SelectedFolderChangedEvent e)
        {
            if (e.ProjectId.Equals(Project.Guid))
            {
                // Null from the event removes the folder filter; both views refresh so FilesFilter
                // applies the new paths.
                _filePaths = e.FilePaths;
                FilesListItemsTarget.Refresh();
                FilesListItemsSource.Refresh();
            }
        }

        private void OnProjectFilesUpdatedEvent(ProjectFilesUpdatedEvent e)
        {
            if (Project.Guid == e.ProjectId)
            {
                // While the project is an LC project without manual tasks, the lists are fully
                // reloaded. Otherwise only the row states and the selection are refreshed.
                if (_isLCProjectWithNoManualTask)
                {
                    _dispatcher.Invoke(new Action(() => SetupProperties()));
                }
                else
                {
                    foreach (var item in ProjectTargetFiles)
                    {
                        //Needed to reset current row, when project settings are updated (e.g. Sort by)
                        item.RaisePropertyChanged();
                    }

                    foreach (var item in ProjectSourceFiles)
                    {
                        //Needed to reset current row, when project settings are updated (e.g. Sort by)
                        item.RaisePropertyChanged();
                    }

                    var storedItems = _selectedTargetFiles;
                    //Needed to select first item if nothing or multi selected item is not visible in datagrid
                    if (storedItems == null || storedItems.Cast<IProjectFileDataGridItemModel>().IsNullOrEmpty()
                        || storedItems.Cast<IProjectFileDataGridItemModel>().Any(f => f == null))
                    {
                        // The first row is taken in view order, after sort, filter and grouping.
                        // Flipping GiveFocusToCell makes a change notification that the view can
                        // react to.
                        FilesListItemsTarget.MoveCurrentToFirst();
                        var selectedItems = new List<IProjectFileDataGridItemModel>();
                        // If the view has no rows, CurrentItem is null and the list holds one
                        // null. The null check above treats that selection as empty on the next
                        // update.
                        selectedItems.Add(FilesListItemsTarget.CurrentItem as IProjectFileDataGridItemModel);
                        SelectedTargetFiles = selectedItems;
                        GiveFocusToCell = !GiveFocusToCell;
                    }
                    else
                    {
                        //Workaround to revert selected files after presenter and viewmodel is reset
                        SelectedTargetFiles = new List<IProjectFileDataGridItemModel>();
                        SelectedTargetFiles = storedItems;
                    }
                }
            }
        }

        private void OnHasNotificationsEvent(HasNotificationsEvent e)
        {
            if (e.ProjectId.Equals(Project.Guid))
            {
                // True when any notification group of this project holds at least one unread
                // notification.
                HasNotifications = e.Notifications.Any(g => g.Notifications.Any(n => !n.IsRead));
            }
        }

        private void OnNotificationsExpanderSelectedEvent(NotificationsExpanderSelectedEvent e)
        {
            // Showing the notifications expander clears the flag; the notifications themselves are
            // left as they are.
            if (e.ProjectId.Equals(Project.Guid) && e.IsVisible)
            {
                HasNotifications = false;
            }
        }

        private void OnOpenProjectDetailEvent(OpenProjectDetailEvent openProjectDetailEvent)
        {
            // Selects the first row of the target view and toggles the focus flag, as the file
            // update handler does for an empty selection.
            if (openProjectDetailEvent.SelectedProject.Guid.Equals(Project.Guid))
            {
                FilesListItemsTarget.MoveCurrentToFirst();
                var selectedItems = new List<IProjectFileDataGridItemModel>();
                selectedItems.Add(FilesListItemsTarget.CurrentItem as IProjectFileDataGridItemModel);
                SelectedTargetFiles = selectedItems;
                GiveFocusToCell = !GiveFocusToCell;
            }
        }

        /// <summary>
        /// Compares only top-level rows (Parent null) with the project's current files, per
        /// language. Rows are searched only when more rows are shown than the project has. Example:
        /// five rows and four files find the one row whose Guid is gone. Single requires exactly
        /// one row with that Guid.
        /// </summary>
        private void RemoveFiles()
        {
            var originalSourceFiles = Project.GetProjectFiles(Project.SourceLanguage);

            var previousSourceFiles = ProjectSourceFiles.Where(s => s.Parent == null).Select(s => s.ProjectFile);

            if (previousSourceFiles.Count() > originalSourceFiles.Count())
            {
                var filesToDelete = previousSourceFiles.Where(f => originalSourceFiles.All(f2 => f2.Guid != f.Guid)).ToList();
                foreach (var file in filesToDelete)
                {
                    ProjectSourceFiles.Remove(ProjectSourceFiles.Where(i => i.ProjectFile.Guid == file.Guid).Single());
                }
            }

            foreach (var language in Project.TargetLanguages)
            {
                var originalTargetFiles = Project.GetProjectFiles(language);
                var previousTargeFiles = ProjectTargetFiles.Where(t => t.ProjectFile.Language.Equals(language) && t.Parent == null).Select(t => t.ProjectFile);

                if (previousTargeFiles.Count() > originalTargetFiles.Count())
                {
                    var filesToDelete = previousTargeFiles.Where(f => originalTargetFiles.All(f2 => f2.Guid != f.Guid)).ToList();
                    foreach (var file in filesToDelete)
                    {
                        ProjectTargetFiles.Remove(ProjectTargetFiles.Where(i => i.ProjectFile.Guid == file.Guid).Single());
                    }
                }
            }
        }

        /// <summary>
        /// For the source language and then each target language, collects the top-level files
        /// already shown and hands them to AddFilesForLanguage with the project's current list.
        /// </summary>
        private void AddNewFiles()
        {
            var originalSourceFiles = Project.GetProjectFiles(Project.SourceLanguage);

            var previousSourceFiles = ProjectSourceFiles.Where(s => s.Parent == null).Select(s => s.ProjectFile);

            AddFilesForLanguage(previousSourceFiles, originalSourceFiles, Project.SourceLanguage, true);

            foreach (var language in Project.TargetLanguages)
            {
                var originalTargetFiles = Project.GetProjectFiles(language);

                var previousTargeFiles = ProjectTargetFiles.Where(t => t.ProjectFile.Language.Equals(language) && t.Parent == null).Select(t => t.ProjectFile);

                AddFilesForLanguage(previousTargeFiles, originalTargetFiles, language, false);
            }
        }

        private void AddFilesForLanguage(IEnumerable<IProjectFile> previousFiles, IProjectFile[] projectFiles, Language language, bool isSource)
        {
            // New files are looked for only when the project has more files than are shown. A new
            // file is one whose Guid matches no shown file.
            if (projectFiles.Count() > previousFiles.Count())
            {
                var newFiles = projectFiles.Where(s => !previousFiles.Any(e => e.Guid.Equals(s.Guid)));
                AddFileListItemsForLanguage(newFiles, language, isSource);
            }
        }

        private void AddFileListItemsForLanguage(IEnumerable<IProjectFile> newFiles, Language language, bool isSource)
        {
            // Items added here get a copy of the current context menu entries, like items created during loading.
            _fileDataGridItemFactory.Language = language;
            foreach (var projectFile in newFiles)
            {
                var item = _fileDataGridItemFactory.CreateFileListItem(projectFile);
                Utility.ForEach(ContextMenuItemsSource, c => { item.ContextMenuItemsSource.Add(c); });
                if (isSource)
                {
                    // New rows are appended to the end of the list rather than placed in sort
                    // order.
                    ProjectSourceFiles.DoAdd(_ => item);
                }
                else
                {
                    ProjectTargetFiles.DoAdd(_ => item);
                }
            }
        }

        private void OnDownloadCloudProject()
        {
            // Looks the command up by its OpenProjectFromCloud Id in the latest CommandsList. If
            // no such command exists, nothing runs.
            var downloadCommand = CommandsList.FirstOrDefault(a => a.Id != null && a.Id.Equals(ActionNames.OpenProjectFromCloud.ToString()))?.Command;

            downloadCommand?.Execute(Project.Guid);
        }

        private bool CanDownloadProject()
        {
            var downloadCommand = CommandsList.FirstOrDefault(a => a.Id != null && a.Id.Equals(ActionNames.OpenProjectFromCloud.ToString()))?.Command;
            // False when the command is missing; otherwise the command's own CanExecute for this
            // project's Guid decides.
            return downloadCommand != null && downloadCommand.CanExecute(Project.Guid);
        }

        private void OnOpenProjectInCloud()
        {
            // Uses the OpenProjectInCloud action and runs it without checking CanExecute.
            var downloadCommand = CommandsList.FirstOrDefault(a => a.Id != null && a.Id.Equals(ActionNames.OpenProjectInCloud.ToString()))?.Command;

            downloadCommand?.Execute(Project.Guid);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // The disposing argument is not read. Each call releases the expanders view model and
            // all nine subscription tokens.
            ExpandersViewModel?.Dispose();
            _filesCountChanged?.Dispose();
            _batchTaskWizardClosed?.Dispose();
            _projectTypeChanged?.Dispose();
            _hasNotifications?.Dispose();
            _notificationsExpanderSelected?.Dispose();
            _projectFilesUpdated?.Dispose();
            _selectedFolderChanged?.Dispose();
            _openProjectDetail?.Dispose();
            _projectSettingsClosed?.Dispose();
        }
    }
}
