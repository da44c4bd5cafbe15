/*
 * Keeps a list of project card view models in step with the project management service, sorts and
 * filters it for display, and tracks which cards are selected. LoadProjects compares the service's
 * projects with AllProjects and adds, rebuilds or removes cards. It then sorts, and
 * UpdateFilteredProjects rebuilds FilteredProjects and reapplies the selection. Assigning
 * SelectedProjects publishes selection, detail and filter events and starts server synchronization
 * for the chosen projects. The active filter count combines the search text with counts from
 * filter events. Dispose disposes every card and detaches the ProjectsChanged handler and the
 * all-tabs-closed subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DockManager;
using Microsoft.IdentityModel.Tokens;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandService.Notification;
using Garletor.Desktop.Platform.Controls;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using SelectedProjectChangedEvent = Garletor.ProjectApi.Events.SelectedProjectChangedEvent;

namespace MideLix.ProjectManagement.UI.ViewModel
{
	public class ProjectsManagerViewViewModel : ViewModelBase, IProjectsManagerViewViewModel, IDisposable
	{
		public IGeneralNotificationsViewModel NotificationsViewModel { get; }
		private readonly IManagerCommandsService _managerCommandsService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IProjectCardViewModelBuilder _projectCardViewModelBuilder;
		/// <summary>
		/// Subscription token for the all-tabs-closed event, kept so Dispose can release it; the
		/// subscriptions made in SubscribeToEvents are not stored.
		/// </summary>
		private readonly IDisposable _allProjectsClosed;
		/// <summary>
		/// Backing store for the current selection. Its first element drives the menu commands, the
		/// project detail and the focused card in ProjectsFilteredEvent.
		/// </summary>
		private readonly ObservableCollection<IProjectCardViewModel> _selectedProjects = new ObservableCollection<IProjectCardViewModel>();
		private readonly IApplicationDispatcher _dispatcher;
		private readonly IStudioWindow _studioWindow;
		private readonly IProjectManagementService _projectManagementService;
		private ICommuteServerManager _commuteServerManager;
		/// <summary>
		/// True until the first LoadProjects finishes; it decides whether new cards are appended or
		/// inserted at the top.
		/// </summary>
		private bool _fistTimeLoaded;
		/// <summary>
		/// The list last assigned through the SelectedProjects setter, returned unchanged by its
		/// getter.
		/// </summary>
		private IEnumerable _selectedProjectsProxy = new List<IProjectCardViewModel>();
		/// <summary>
		/// Search counts as one filter when accounted; filter events add their AppliedFiltersCount
		/// on top of that.
		/// </summary>
		private int _filtersCount;
		private bool _isSearchAccounted;
		private IProjectFilter _currentProjectFilter;
		/// <summary>
		/// Set while UpdateFilteredProjects reassigns the selection, so the SelectedProjects setter
		/// skips its own ProjectsFilteredEvent; UpdateFilteredProjects publishes one afterwards.
		/// </summary>
		private bool _isPopulatingProjects;
		private readonly IDragDropFileOpeningStrategy _fileOpeningStrategy;
		private readonly IServerProjectService _serverProjectService;
		private readonly IProjectSortingService _projectSortingService;
		private readonly IProjectFilteringService _projectFilteringService;

		public ProjectsManagerViewViewModel(
			IManagerCommandsService managerCommandsService,
			IEventAggregator eventAggregator,
			IProjectCardViewModelBuilder projectCardViewModelBuilder,
			IApplicationDispatcher dispatcher,
			IStudioWindow studioWindow,
			IProjectManagementService projectManagementService,
			IDragDropFileOpeningStrategy fileOpeningStrategy,
			IServerProjectService serverProjectService,
			IProjectSortingService projectSortingService,
			IProjectFilteringService projectFilteringService,
			IGeneralNotificationsViewModel generalNotifications)
		{
			_managerCommandsService = managerCommandsService;
			_eventAggregator = eventAggregator;
			_projectCardViewModelBuilder = projectCardViewModelBuilder;
			_dispatcher = dispatcher;
			_studioWindow = studioWindow;
			_projectManagementService = projectManagementService;
			_fileOpeningStrategy = fileOpeningStrategy;
			_serverProjectService = serverProjectService;
			_projectSortingService = projectSortingService;
			_projectFilteringService = projectFilteringService;
			NotificationsViewModel = generalNotifications;
			AllProjects = new List<IProjectCardViewModel>();
			_fistTimeLoaded = true;
			FilteredProjects = new ObservableCollection<IProjectCardViewModel>();

			ClearCommand = new DelegateCommand(ClearCommandExecute, () => true);
			SortCommand = new DelegateCommand<SortingOptions>(x => OnSortingApplied(x));
			ActiveTabChangedCommand = new DelegateCommand<RoutedPropertyChangedEventArgs<ContentPane>>(
				x => OnActiveTabChangedCommand(x));
			DropCommand = new DelegateCommand<DragEventArgs>(x => DropCommandExecute(x));

			// Expand and collapse act only on the first selected card, and cannot execute while
			// nothing is selected.
			ExpandMenuCommand = new DelegateCommand(
				() =>
				{
					var selectedProject = _selectedProjects.FirstOrDefault();

					if (selectedProject != null)
					{
						selectedProject.IsMenuOpened = true;
					}
				},
				() => _selectedProjects.Any());

			CollapseMenuCommand = new DelegateCommand(
				() =>
				{
					var selectedProject = _selectedProjects.FirstOrDefault();
					if (selectedProject != null)
					{
						selectedProject.IsMenuOpened = false;
					}
				},
				() => _selectedProjects.Any());

			_allProjectsClosed = eventAggregator.GetEvent<AllProjectTabsClosedEvent>()
				.Subscribe(OnAllProjectsClosed);

			SubscribeToEvents();
		}

		public SortingOptions SelectedSortingOption
		{
			get => Get(() => SelectedSortingOption);
			set
			{
				// The four label properties are raised again so bindings read their text anew from
				// the sorting service.
				if (Set(() => SelectedSortingOption, value))
				{
					OnPropertyChanged("AlphabeticallyText");
					OnPropertyChanged("DueDateText");
					OnPropertyChanged("CreationDateText");
					OnPropertyChanged("WordCountText");
				}
			}
		}

		public SortingOptions LastSelectedSortingOption
		{
			get => Get(() => LastSelectedSortingOption);
			set => Set(() => LastSelectedSortingOption, value);
		}

		public string AlphabeticallyText => _projectSortingService.GenerateSortingText(SortingOptions.Alphabetically, StringResources.ProjectsManagerViewViewModel_AlphabeticallyText);

		public string DueDateText => _projectSortingService.GenerateSortingText(SortingOptions.DueDate, StringResources.ProjectsManagerViewViewModel_DueDateText);

		public string CreationDateText => _projectSortingService.GenerateSortingText(SortingOptions.CreationDate, StringResources.ProjectsManagerViewViewModel_CreationDateText);

		public string WordCountText => _projectSortingService.GenerateSortingText(SortingOptions.WordCount, StringResources.ProjectsManagerViewViewModel_WordCountText);

		public ICommand ExpandMenuCommand { get; set; }

		public ICommand CollapseMenuCommand { get; set; }

		public string SearchWatermarkText => StringResources.Watermark_SearchProject;

		/// <summary>
		/// The singular format is used when the count is 1 or below but not zero. So 1 gives the
		/// singular text, while 0 or 3 give the plural text.
		/// </summary>
		public string AppliedProjectFiltersText => _filtersCount <= 1 && _filtersCount != 0
			? string.Format(StringResources.FilterProjects_SingleActiveFilters, _filtersCount)
			: string.Format(StringResources.FilterProjects_PluralActiveFilters, _filtersCount);

		public ObservableCollection<IProjectCardViewModel> FilteredProjects
		{
			get => Get(() => FilteredProjects);
			set => Set(() => FilteredProjects, value);
		}

		public string SearchText
		{
			get => Get(() => SearchText);
			set
			{
				if (Set(() => SearchText, value))
				{
					// Search counts once, and only from two characters. Typing "a" then "ab" adds
					// 1 at "ab"; going back to "a" keeps it counted; clearing to "" removes it.
					if (CollectionUtilities.IsNullOrEmpty(value) && _isSearchAccounted)
					{
						_filtersCount--;
						_isSearchAccounted = false;
					}

					if (value?.Length >= 2 && !_isSearchAccounted)
					{
						_filtersCount++;
						_isSearchAccounted = true;
					}

					// Every change of search text filters the list again before focus is handed
					// back.
					UpdateFilteredProjects();
					_eventAggregator.Publish(new ReturnFocusEvent());
				}
			}
		}

		public string AvailableProjectsCount
		{
			get => Get(() => AvailableProjectsCount);
			set
			{
				if (Set(() => AvailableProjectsCount, value))
				{
					// The event carries IsProjectsListEmpty, which reflects AllProjects, not the
					// filtered count.
					_eventAggregator.Publish(new AvailableProjectsChangedEvent(IsProjectsListEmpty));
				}
			}
		}


		[DependsUpon(nameof(SearchText))]
		public bool ClearButonVisible => !string.IsNullOrEmpty(SearchText);

		public IEnumerable SelectedProjects
		{
			get => _selectedProjectsProxy;
			set
			{
				// A null value becomes an empty selection, and items that are not project cards
				// are dropped.
				var selectedProjects = value?.OfType<IProjectCardViewModel>().ToList() ?? new List<IProjectCardViewModel>();

				// An unchanged selection in the same order returns without raising events. This
				// lets UpdateFilteredProjects reassign the selection on every refilter without
				// repeating the open-detail and synchronization steps.
				if (_selectedProjects.SequenceEqual(selectedProjects))
				{
					return;
				}

				_selectedProjects.Clear();

				foreach (var proj in selectedProjects)
				{
					_selectedProjects.Add(proj);
				}

				// The proxy becomes the normalized list, not the collection that was passed in.
				_selectedProjectsProxy = selectedProjects;
				RaisePropertyChanged(nameof(SelectedProjects));

				// An empty selection publishes nothing and leaves AreProjectsOpened as it was;
				// only the count text is cleared below.
				if (_selectedProjects.Count > 0)
				{
					_eventAggregator.Publish(
						new SelectedProjectChangedEvent(
							_selectedProjects.Select(p => p.Project).ToList()));
					var firstVm = _selectedProjects.First();

					// The first card's detail is loaded before the event that opens it is
					// published.
					firstVm.ProjectDetailViewModel.Load();
					_eventAggregator.Publish(new OpenProjectDetailEvent(firstVm.Project, firstVm.ProjectDetailViewModel));

					if (!_isPopulatingProjects)
					{
						_eventAggregator.Publish(new ProjectsFilteredEvent(FilteredProjects, firstVm));
					}

					AreProjectsOpened = true;
					// Synchronization starts for every selected project, not only the first.
					_serverProjectService.StartProjectsSynchronization(_selectedProjects.Select(vm => vm.Project));
				}

				SelectedProjectsCountText = _selectedProjects.Count > 0
					? string.Format(StringResources.SelectedProjectsCountText, _selectedProjects.Count)
					: string.Empty;
			}
		}

		public string SelectedProjectsCountText
		{
			get => Get(() => SelectedProjectsCountText);
			set => Set(() => SelectedProjectsCountText, value);
		}

		[DependsUpon(nameof(AvailableProjectsCount))]
		public bool IsProjectsListEmpty => AllProjects.Count == 0;

		public string NoProjectsInListTitle => StringResources.ProjectsList_EmptyProjectsList_Title;

		public string NoProjectsInListDescription => StringResources.ProjectsList_EmptyProjectsList_StartTranslating;

		public string NoProjectsInListCreateLink => StringResources.ProjectsList_EmptyProjectsList_CreateAProjectLink;

		public bool AreProjectsOpened
		{
			get => Get(() => AreProjectsOpened);
			set
			{
				if (Set(() => AreProjectsOpened, value))
				{
					_eventAggregator.Publish(new OpenedProjectTabsCountChangedEvent(value));
				}
			}
		}

		public string NoSelectedProjectTitle => StringResources.ProjectsList_NoPreviewTitle;
		public string NoSelectedProjectDescription => StringResources.ProjecsList_NoPreviewInfo;

		public List<MenuControlCommandModel> ProjectItemsSource => _managerCommandsService.GetCommandsList();

		/// <summary>
		/// First throws if the commands list has no entry whose Id matches the refresh action.
		/// </summary>
		public MenuControlCommandModel RefreshCommand => FindCommand();

		public void RefreshService()
		{
			_projectManagementService.RefreshProjects();
		}

		public void SubscribeToServerSyncronization()
		{
			// The manager is kept so that unsubscribing detaches from the same instance; it stays
			// null until this method runs, so this must come before
			// UnSubscribeToServerSyncronization.
			_commuteServerManager = _serverProjectService.CommuteServerManager;
			_commuteServerManager.SyncComplete += CommuteServerManager_SyncComplete;
		}

		public void UnSubscribeToServerSyncronization()
		{
			_commuteServerManager.SyncComplete -= CommuteServerManager_SyncComplete;
		}

		public void LoadProjects()
		{
			_projectSortingService.GetSortingSettings();
			var newProjects = _projectManagementService.Projects.ToList();
			var oldProjects = AllProjects.Select(p => p.Project);

			// Except and Intersect compare projects with their own Equals, so "equal" holds the
			// projects present both in the service and in the current cards.
			var added = newProjects.Except(oldProjects);
			var equal = newProjects.Intersect(oldProjects);
			// Among those, a project is changed when its old instance is equal but has a different
			// ProjectType; its card is rebuilt at the same index.
			var changedProjects = equal.Where(
				o =>
				{
					var item = oldProjects.FirstOrDefault(
						n => n.Equals(o) && n.ProjectType != o.ProjectType);

					return item != null;
				});

			// The first load appends in service order. Later loads insert each new card at index
			// 0, so several new projects end up in reverse order until the sorting at the end
			// runs.
			foreach (var project in added)
			{
				if (_fistTimeLoaded)
				{
					AllProjects.Add(_projectCardViewModelBuilder.GetProjectCardViewModel(project));
				}
				else
				{
					AllProjects.Insert(0, _projectCardViewModelBuilder.GetProjectCardViewModel(project));
				}
			}

			foreach (var project in changedProjects)
			{
				var currentProject = AllProjects.FindIndex(p => p.Project.Equals(project));

				if (currentProject > -1)
				{
					AllProjects.RemoveAt(currentProject);
					AllProjects.Insert(currentProject, _projectCardViewModelBuilder.GetProjectCardViewModel(project));
				}
			}

			_fistTimeLoaded = false;

			var projectsToRemove = new List<IProjectCardViewModel>();

			// Removal matches on Guid rather than Equals: a card stays only if some service
			// project has the same Guid.
			AllProjects.ForEach(
				p =>
				{
					if (!newProjects.Any(ap => ap.Guid.Equals(p.Project.Guid)))
					{
						projectsToRemove.Add(p);
					}
				});

			projectsToRemove.ForEach(p => AllProjects.Remove(p));
			// Passing true makes sorting use SortOnFirstLoad, and it ends by rebuilding the
			// filtered list.
			OnSortingApplied(SelectedSortingOption, true);
		}

		private void SubscribeToEvents()
		{
			_eventAggregator.GetEvent<BurgerMenuClickedEvent>()
					.Subscribe(OnBurgerMenuClicked);
			_eventAggregator.GetEvent<SelectProjectEvent>()
				.Subscribe(OnSelectProject);
			_eventAggregator.GetEvent<ProjectFiltersChangedEvent>()
				.Subscribe(OnProjectsFiltersChanged);
			_eventAggregator.GetEvent<ProjectListChangedEvent>()
				.Subscribe(OnProjectListChanged);
			_eventAggregator.GetEvent<SortingAppliedEvent>()
				.Subscribe(OnSortingChanged);
			_eventAggregator.GetEvent<SortingOptionChangedEvent>()
			   .Subscribe(OnSortingOptionChanged);
			_eventAggregator.GetEvent<LastSortingOptionChangedEvent>()
			   .Subscribe(OnLastSortingOptionChanged);
			_projectManagementService.ProjectsChanged += OnProjectsChanged;
		}

		public DelegateCommand ClearCommand { get; }

		public DelegateCommand<SortingOptions> SortCommand { get; }

		public DelegateCommand<RoutedPropertyChangedEventArgs<ContentPane>> ActiveTabChangedCommand { get; }

		public DelegateCommand<DragEventArgs> DropCommand { get; }

		public List<IProjectCardViewModel> AllProjects { get; set; }

		private void UpdateFilteredProjects()
		{
			// Filtering uses the search text and the last filter received from
			// ProjectFiltersChangedEvent, which is null when no filter is set.
			var filteredProjects = _projectFilteringService.FilterProjects(AllProjects, SearchText, _currentProjectFilter);

			_isPopulatingProjects = true;

			// The filtering service returns the cards to show and, through the out parameter, the
			// selected cards that remain visible.
			var projectVmsForVisibleSelection = _projectFilteringService.PopulateFilteredProjects(
				filteredProjects,
				_selectedProjects,
				out var selectedFilteredProjects);

			// A new collection instance is assigned each time, so the change notification fires
			// even when the contents match.
			FilteredProjects = new ObservableCollection<IProjectCardViewModel>(projectVmsForVisibleSelection);

			// Going through the setter drops selected cards that the filter hid. If nothing
			// changed, the setter returns early.
			SelectedProjects = new ObservableCollection<IProjectCardViewModel>(selectedFilteredProjects);

			// Counts are formatted with the current culture: for example, 12 visible cards out of
			// 40 pass "12" and "40" into the resource format.
			AvailableProjectsCount =
				string.Format(
					CultureInfo.CurrentCulture,
					StringResources.FilteredProjectsCount,
					FilteredProjects.Count.ToString(CultureInfo.CurrentCulture),
					AllProjects.Count.ToString(CultureInfo.CurrentCulture));

			_isPopulatingProjects = false;

			var firstProject = _selectedProjects.FirstOrDefault();
			// The event carries the filter output itself and the first selected card, which is
			// null when nothing is selected.
			_eventAggregator.Publish(new ProjectsFilteredEvent(filteredProjects, firstProject));
			RaisePropertyChanged(nameof(AppliedProjectFiltersText));
		}

		/// <summary>
		/// For a full project update, each selected card gets a files-updated event queued on the
		/// dispatcher, while the files-count event is published at once. The sync-complete event is
		/// published after the loop in every case.
		/// </summary>
		private void CommuteServerManager_SyncComplete(object sender, SyncEventArgs e)
		{
			if (SelectedProjects != null)
			{
				foreach (var data in SelectedProjects)
				{
					var project = data as IProjectCardViewModel;

					if (project != null && e.IsFullProjectUpdate)
					{
						_dispatcher.BeginInvoke(
							new Action(
								() =>
								{
									_eventAggregator.Publish(
										new ProjectFilesUpdatedEvent(project.Project.Guid));
								}));
						_eventAggregator.Publish(new FilesCountChangedEvent(project.Project.Guid));
					}
				}

				_eventAggregator.Publish(new ProjectListSyncCompleteEvent());
			}
		}

		private void OnProjectsChanged(object sender, EventArgs e)
		{
			// Reloading happens only while the manager view is active; otherwise service changes
			// are not picked up here.
			if (_studioWindow.IsActiveView("ManagerView"))
			{
				LoadProjects();
				_eventAggregator.Publish(new ProjectsRefreshedEvent(AllProjects));

				// With no current project and a non-empty list, the first visible card becomes
				// current; otherwise the card of the current project is selected if it is visible.
				if (_projectManagementService.CurrentProject == null && FilteredProjects.Any())
				{
					_projectManagementService.CurrentProject = FilteredProjects.First().Project;
				}
				else
				{
					SetSelectedProject(_projectManagementService.CurrentProject);
				}
			}
		}

		private void OnAllProjectsClosed(AllProjectTabsClosedEvent e)
		{
			AreProjectsOpened = false;
			// Assigning null clears the selection to an empty list.
			SelectedProjects = null;
		}

		private void OnBurgerMenuClicked(BurgerMenuClickedEvent e)
		{
			if (e == null)
			{
				return;
			}

			// The clicked project is selected when the selection holds one card or does not
			// contain it. A multi-selection that already includes it is kept.
			var isSingleOrDifferent = _selectedProjects.Count == 1 || !_selectedProjects.Any(p => p.Project.Guid.Equals(e.Project.Guid));
			if (isSingleOrDifferent)
			{
				SetSelectedProject(e.Project);
			}
		}

		private void OnSelectProject(SelectProjectEvent e)
		{
			if (e == null)
			{
				return;
			}

			// A null project with no disabled project selected reaches SetSelectedProject(null),
			// which finds no card and leaves the selection alone. A null project while a disabled
			// one is selected clears the selection below.
			var isDisablingOrIrrelevant = e.Project == null && !_selectedProjects.Any(p => p.Project.IsProjectDisabled);

			if (isDisablingOrIrrelevant)
			{
				SetSelectedProject(e.Project);
				return;
			}

			SelectedProjects = null;
			SetSelectedProject(e.Project);
		}

		private void OnProjectsFiltersChanged(ProjectFiltersChangedEvent e)
		{
			_currentProjectFilter = e.ProjectFilter;

			if (e.ProjectFilter != null)
			{
				// The count is rebuilt from scratch: 1 for accounted search plus the event's
				// applied filters, for example 1 + 2 = 3.
				_filtersCount = _isSearchAccounted ? 1 : 0;
				_filtersCount += e.AppliedFiltersCount;
			}
			else
			{
				_filtersCount = _isSearchAccounted ? 1 : 0;
			}

			UpdateFilteredProjects();
		}

		private void OnProjectListChanged(ProjectListChangedEvent e)
		{
			if (e != null)
			{
				// The cloud project refresh is queued on the dispatcher rather than run inside the
				// event handler.
				_dispatcher.BeginInvoke(
					new Action(
						() =>
						{
							_projectManagementService.RefreshLanguageCloudProjects(true);
						}));
			}
		}

		private void ClearCommandExecute()
		{
			SearchText = string.Empty;
		}

		private void OnActiveTabChangedCommand(RoutedPropertyChangedEventArgs<ContentPane> e)
		{

			// A pane whose DataContext is not a project detail leaves the current project null,
			// and SetSelectedProject then changes nothing.
			IProject currentProject = null;

			// Get the project from the current selection
			var projectDetails = ((FrameworkElement)e.NewValue)?.DataContext as IProjectDetailViewModel;

			if (projectDetails != null)
			{
				currentProject = projectDetails.Project;
			}

			_projectManagementService.CurrentProject = currentProject;

			SetSelectedProject(currentProject);
		}

		private void SetSelectedProject(IProject project)
		{
			// Only visible cards can be selected here. The method returns when the project is
			// filtered out, null, or already part of the selection, even a multi-selection.
			var proj = FilteredProjects.FirstOrDefault(p => p.Project.Guid.Equals(project?.Guid));

			if (proj == null || _selectedProjects.Any(p => p.Project.Guid.Equals(proj.Project.Guid)))
			{
				return;
			}

			SelectedProjects = new ObservableCollection<IProjectCardViewModel>() { proj };
		}

		private void OnSortingApplied(SortingOptions sortingOptions, bool sortingAppliedOnLoading = false)
		{
			// Sorting replaces AllProjects with the service's result, saves the sorting settings
			// and then refilters, so FilteredProjects follows the new order.
			if (sortingAppliedOnLoading)
			{
				AllProjects = _projectSortingService.SortOnFirstLoad(AllProjects, sortingOptions);
			}
			else
			{
				AllProjects = _projectSortingService.Sort(AllProjects, sortingOptions);
			}

			_projectSortingService.SaveSortingSettings();
			UpdateFilteredProjects();
		}

		private void OnSortingChanged(SortingAppliedEvent e)
		{
			if (e != null)
			{
				OnSortingApplied(e.SelectedSortingOption, e.SortingAppliedOnLoading);
			}
		}

		private void OnSortingOptionChanged(SortingOptionChangedEvent e)
		{
			if (e != null)
			{
				SelectedSortingOption = e.SortingOption;
			}
		}

		private void OnLastSortingOptionChanged(LastSortingOptionChangedEvent e)
		{
			if (e != null)
			{
				LastSelectedSortingOption = e.SortingOption;
			}
		}

		private MenuControlCommandModel FindCommand()
		{
			return ProjectItemsSource.First(a => a.Id != null && a.Id.Equals(ActionNames.RefreshProjectsList.ToString()));
		}

		private void DropCommandExecute(DragEventArgs e)
		{
			// Only a non-empty file-drop array is handled; other drops return without marking the
			// event handled.
			if (e.Data?.GetData(DataFormats.FileDrop) is not string[] paths || !paths.Any())
			{
				return;
			}

			// The strategy reports the project it opened, if any, and that project is selected
			// when it is visible.
			_fileOpeningStrategy.Open(paths, out var openedProject);

			if (openedProject != null)
			{
				SetSelectedProject(openedProject);
			}

			e.Handled = true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// Every card is disposed before the lists are cleared.
			AllProjects.ForEach(project =>
			{
				project.Dispose();
			});
			AllProjects.Clear();
			FilteredProjects.Clear();
			// Resetting the count text publishes AvailableProjectsChangedEvent with an empty list
			// when the text differs from before.
			AvailableProjectsCount = string.Format(
					StringResources.FilteredProjectsCount,
					FilteredProjects.Count.ToString(),
					AllProjects.Count.ToString());
			_projectManagementService.ProjectsChanged -= OnProjectsChanged;
			_allProjectsClosed.Dispose();
		}
	}
}
