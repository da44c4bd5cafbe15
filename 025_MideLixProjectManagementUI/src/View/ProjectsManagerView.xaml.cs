/*
 * Hosts a dock manager with a projects list pane and a tab group of project detail panes, and
 * keeps those tabs in step with events from the event aggregator. Opening a project activates its
 * existing tab or inserts a new one at the front. A refresh closes tabs whose projects are no
 * longer listed and rebinds or closes the rest. Placeholder panes come and go as the tab count and
 * the project list change. Layout is restored from user settings on Loaded, saved on request, and
 * reset by closing the detail tabs, loading a default layout and re-adding them. Drag handling
 * keeps the projects list and the detail views out of each other's groups.
 */
using Infragistics.Windows.DockManager;
using Infragistics.Windows.DockManager.Events;
using Microsoft.IdentityModel.Tokens;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Settings;
using MideLix.ProjectManagement.UI.View.InformationView;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.View
{
    /// <summary>
    /// Interaction logic for ProjectsManagerView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ProjectsManagerView : IInternalUIControl, IDisposable
    {
        #region Private fields

        private readonly IEventAggregator _eventAggregator;
        private readonly IApplicationDispatcher _dispatcher;
        private readonly ISettingsBundle _userSettings;
        /// <summary>
        /// Set only while OnResetToDefaultManagerViewEvent runs; while it is true,
        /// OnOpenedProjectTabsCountChangedEvent returns at once, so tab-count notifications that
        /// arrive during the reset neither add nor close a placeholder pane.
        /// </summary>
        private bool _isResettingLayout;

        #endregion

        #region Constructors

        public ProjectsManagerView(IEventAggregator eventAggregator, IApplicationDispatcher dispatcher, ISettingsBundle userSettings)
        {
            _eventAggregator = eventAggregator;
            _dispatcher = dispatcher;
            _userSettings = userSettings;
            // InitializeComponent runs before the subscriptions so that DockManager and
            // ProjectDetailsTabPane exist when any handler is called.
            InitializeComponent();
            _eventAggregator.GetEvent<OpenProjectDetailEvent>().Subscribe(OnOpenProjectDetailEvent);
            _eventAggregator.GetEvent<ProjectsRefreshedEvent>().Subscribe(OnProjectsRefreshedEvent);
            _eventAggregator.GetEvent<AvailableProjectsChangedEvent>().Subscribe(OnAvailableProjectsChangedEvent);
            _eventAggregator.GetEvent<OpenedProjectTabsCountChangedEvent>().Subscribe(OnOpenedProjectTabsCountChangedEvent);
            // The event's payload is ignored; each publication just writes the current dock layout
            // into the user settings group.
            _eventAggregator.GetEvent<SaveManagerViewStateEvent>().Subscribe(_ => this.SaveManagerViewLayout());
            IsVisibleChanged += ManagerView_IsVisibileChanged;

            _eventAggregator.GetEvent<ResetToDefaultManagerViewEvent>().Subscribe(OnResetToDefaultManagerViewEvent);
        }

        #endregion

        private void ManagerView_IsVisibileChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Leaving focus alone on hide; a change to visible, or a value that is not a bool,
            // makes the control focusable and moves keyboard focus onto it.
            if (e.NewValue is bool isVisible && !isVisible)
            {
                return;
            }

            Focusable = true;
            Keyboard.Focus(this);

        }

        private void OnProjectsRefreshedEvent(ProjectsRefreshedEvent projectRefreshedEvent)
        {
            // check for opened project tabs that are no longer in the filtered project list
            var dockedProjectTabs = DockManager.GetPanes(PaneNavigationOrder.ActivationOrder)
                                               .Where(cp => cp.Name.Contains("ProjectDetailsContentPane") && cp.DataContext is IProjectDetailViewModel)
                                               .ToList();

            var openedProjects = dockedProjectTabs.Select(cp => cp.DataContext)
                                                  .OfType<IProjectDetailViewModel>()
                                                  .ToList();

            if (openedProjects.Any())
            {
                // Except compares the Project objects by their own equality, while the lookups
                // below go by Guid; e.g. open A, B, C with refreshed list B, C gives difference A.
                var difference = openedProjects.Select(ot => ot.Project).Except(projectRefreshedEvent.Projects.Select(p => p.Project)).ToList();
                foreach (var projectTab in difference)
                {
                    var projectIndex = openedProjects.FindIndex(0, ot => ot.Project.Guid.Equals(projectTab.Guid));
                    if (projectIndex > -1)
                    {
                        var pane = dockedProjectTabs[projectIndex];
                        // A pane is dropped from both lists only if Close succeeds, which keeps
                        // the two lists aligned; a pane whose close is refused stays open and
                        // listed.
                        if (pane.ExecuteCommand(ContentPaneCommands.Close))
                        {
                            openedProjects.RemoveAt(projectIndex);
                            dockedProjectTabs.RemoveAt(projectIndex);
                        }
                    }
                }

                // The panes are queried again after the closes, while openedProjects keeps the
                // entries that survived the first pass.
                dockedProjectTabs = DockManager.GetPanes(PaneNavigationOrder.ActivationOrder)
                                               .Where(cp => cp.Name.Contains("ProjectDetailsContentPane") && cp.DataContext is IProjectDetailViewModel)
                                               .ToList();

                if (openedProjects.Any())
                {
                    // Second pass: a still-open project with the same ProjectType gets its header
                    // and DataContext rebound to the refreshed view model; one whose type changed
                    // is closed instead. E.g. open B and C, refreshed B and C with a new type: B
                    // is rebound and C is closed.
                    foreach (var viewModel in projectRefreshedEvent.Projects)
                    {
                        var index = openedProjects.FindIndex(0, ot => ot.Project.Guid.Equals(viewModel.Project.Guid));
                        if (index != -1)
                        {
                            var pane = dockedProjectTabs[index];
                            if (openedProjects[index].Project.ProjectType == viewModel.Project.ProjectType)
                            {
                                pane.Header = viewModel.Name;
                                pane.DataContext = viewModel.ProjectDetailViewModel;
                            }
                            else
                            {
                                if (pane.ExecuteCommand(ContentPaneCommands.Close))
                                {
                                    openedProjects.RemoveAt(index);
                                    dockedProjectTabs.RemoveAt(index);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for an open pane whose DataContext is a ProjectDetailViewModel with the same
        /// project Guid and activates it, so each project has at most one tab opened through this
        /// path.
        /// </summary>
        private void OnOpenProjectDetailEvent(OpenProjectDetailEvent openProjectDetailEvent)
        {
            var projectDetailViewModel = openProjectDetailEvent.ProjectDetailViewModel;
            var projectGuid = projectDetailViewModel.Project.Guid;

            ContentPane existingPane = null;
            var panes = DockManager.GetPanes(PaneNavigationOrder.ActivationOrder);

            foreach (var pane in panes)
            {
                if (pane.DataContext is ProjectDetailViewModel projectViewModel)
                {
                    var existingProjectGuid = projectViewModel.Project.Guid;
                    if (existingProjectGuid.Equals(projectGuid))
                    {
                        existingPane = pane;
                        break;
                    }
                }
            }

            if (existingPane != null)
            {
                existingPane.Activate();
                return;
            }

            // The Name uses the Guid's N format (32 hex digits, no hyphens), which is a valid
            // element name and carries the prefix the refresh filter looks for. The
            // SerializationId holds the default Guid string that DockManager_InitializePaneContent
            // matches when a saved layout is loaded.
            var contentPane = new ContentPane
            {
                Header = projectDetailViewModel.Name,
                Content = new ProjectDetailView(),
                DataContext = projectDetailViewModel,
                Name = $"ProjectDetailsContentPane_{projectGuid:N}",
                SerializationId = projectGuid.ToString(),
                CloseAction = PaneCloseAction.RemovePane,
            };

            contentPane.Closed += ContentPane_Closed;
            // Inserting at index 0 puts the newest tab first in the tab group.
            ProjectDetailsTabPane.Items.Insert(0, contentPane);
            contentPane.Activate();
        }

        /// <summary>
        /// When tabs open, the no-preview placeholder is found by its header text, not its name,
        /// and closed; when none are open, a new placeholder is inserted at the front.
        /// </summary>
        private void OnOpenedProjectTabsCountChangedEvent(OpenedProjectTabsCountChangedEvent obj)
        {
            if (_isResettingLayout)
            {
                return;
            }

            if (obj.AreTabsOpened)
            {
                // FirstOrDefault plus the null-conditional close makes this a no-op when no
                // placeholder is present.
                var noPreviewContentPane = DockManager.GetPanes(PaneNavigationOrder.ActivationOrder).FirstOrDefault(i => i.Header?.ToString() == StringResources.ProjectsList_NoPreviewTitle);
                noPreviewContentPane?.ExecuteCommand(ContentPaneCommands.Close);
            }
            else
            {
                var projectDetailsContentPane = new ContentPane
                {
                    Header = StringResources.ProjectsList_NoPreviewTitle,
                    Content = new ProjectNotSelectedInfoView(),
                    DataContext = this.DataContext,
                    Name = "ProjectDetailsContentPane_NoPreview",
                    SerializationId = "ProjectDetailsContentPane_NoPreview",
                    CloseAction = PaneCloseAction.RemovePane,
                };

                projectDetailsContentPane.Closed += ContentPane_Closed;
                ProjectDetailsTabPane.Items.Insert(0, projectDetailsContentPane);
            }
        }

        /// <summary>
        /// Mirrors the tab-count handler for the empty-project-list placeholder: a non-empty list
        /// closes the pane found by its title, and an empty list inserts one at the front.
        /// </summary>
        private void OnAvailableProjectsChangedEvent(AvailableProjectsChangedEvent obj)
        {
            if (!obj.IsEmptyList)
            {
                var emptyProjectsContentPane = DockManager.GetPanes(PaneNavigationOrder.ActivationOrder).FirstOrDefault(i => i.Header?.ToString() == StringResources.ProjectsList_EmptyProjectsList_Title);
                emptyProjectsContentPane?.ExecuteCommand(ContentPaneCommands.Close);
            }
            else
            {
                var emptyProjectsContentPane = new ContentPane
                {
                    Header = StringResources.ProjectsList_EmptyProjectsList_Title,
                    Content = new EmptyProjectListInfoView(),
                    DataContext = this.DataContext,
                    Name = "ProjectDetailsContentPane_ProjectNotSelected",
                    SerializationId = "ProjectDetailsContentPane_ProjectNotSelected",
                    CloseAction = PaneCloseAction.RemovePane,
                };

                emptyProjectsContentPane.Closed += ContentPane_Closed;
                ProjectDetailsTabPane.Items.Insert(0, emptyProjectsContentPane);
            }
        }

        /// <summary>
        /// Standard dispose pattern; the virtual Dispose(bool) does no work here, so disposal
        /// releases nothing held by this class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// When focus comes from a ProjectsListView, enables modeless keyboard interop on the
        /// window that hosts its search box. Windows Forms' ElementHost provides this so a WPF
        /// window opened modelessly from Windows Forms receives keyboard messages correctly.
        /// </summary>
        private void ProjectsListContentPane_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (e.Source is ProjectsListView projectsListView)
            {
                var window = Window.GetWindow(projectsListView.SearchBox);
                if (window != null)
                {
                    ElementHost.EnableModelessKeyboardInterop(window);
                }
            }
        }

        private void ContentPane_Closed(object sender, PaneClosedEventArgs e)
        {
            var contentPane = sender as ContentPane;
            // Detaching here lets the reset handler and layout restore attach the handler again
            // without doubling it.
            contentPane.Closed -= ContentPane_Closed;

            // Every pane except the projects list counts as a tab, placeholders included, so
            // AllProjectTabsClosedEvent is published only when none of them remain.
            var dockedProjectTabs = DockManager.GetPanes(PaneNavigationOrder.ActivationOrder)
                                               .Where(cp => cp.Name != "ProjectsListContentPane");

            if (dockedProjectTabs.IsNullOrEmpty())
            {
                _eventAggregator.Publish(new AllProjectTabsClosedEvent());
            }
        }

        private void ContentPane_Closing(object sender, PaneClosingEventArgs e)
        {
            var contentPane = sender as ContentPane;
            if (contentPane.DataContext is ProjectDetailViewModel projectDetailViewModel)
            {
                // For detail panes, a wait for pending finalizers is queued at Background
                // priority, so it runs after higher-priority dispatcher work such as rendering.
                _dispatcher.BeginInvoke(() =>
                {

                    GC.WaitForPendingFinalizers();
                }, DispatcherPriority.Background);
            }
        }

        private void ContentPane_OptionsMenuOpening(object sender, PaneOptionsMenuOpeningEventArgs e)
        {
            var items = e.Items;

            // separators is lazy, so Count and Last enumerate the live collection before anything
            // is removed. With more than one separator, the last separator is removed and then the
            // final two items. E.g. Float, Sep, Close, Sep, X, Y becomes Float, Sep, Close.
            var separators = items.OfType<Separator>();
            if (separators.Count() > 1)
            {
                items.Remove(separators.Last());
                items.RemoveAt(items.Count - 1);
                items.RemoveAt(items.Count - 1);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The saved layout is restored first; a null or empty layout leaves the XAML layout as
            // is.
            var settings = _userSettings.GetSettingsGroup<ManagerViewLayoutSettings>();
            LoadLayout(settings.Layout);

            // If neither the layout nor events left a pane in the tab group, a no-preview
            // placeholder is added. Its header matches the one
            // OnOpenedProjectTabsCountChangedEvent searches for, so opening a tab can close it.
            if (ProjectDetailsTabPane.Items.IsEmpty)
            {
                var emptyProjectsContentPane = new ContentPane
                {
                    Header = StringResources.ProjectsList_NoPreviewTitle,
                    Content = new ProjectNotSelectedInfoView(),
                    DataContext = this.DataContext,
                    Name = "ProjectDetailsContentPane_ProjectNotSelected",
                    SerializationId = "ProjectDetailsContentPane_ProjectNotSelected",
                    CloseAction = PaneCloseAction.RemovePane,
                };

                emptyProjectsContentPane.Closed += ContentPane_Closed;
                ProjectDetailsTabPane.Items.Add(emptyProjectsContentPane);
            }
        }

        private void SaveManagerViewLayout()
        {
            try
            {
                var layout = DockManager.SaveLayout();
                // Only a non-empty layout overwrites the stored value, and any exception is
                // swallowed, so a failed save leaves the previous setting in place. Writing it to
                // storage is left to the settings bundle.
                if (!string.IsNullOrEmpty(layout))
                {
                    var settings = _userSettings.GetSettingsGroup<ManagerViewLayoutSettings>();
                    settings.Layout = layout;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles panes recreated from a loaded layout: the SerializationId is matched against
        /// each project's Guid string, as set in OnOpenProjectDetailEvent, to rebuild header,
        /// content and DataContext.
        /// </summary>
        private void DockManager_InitializePaneContent(object sender, InitializePaneContentEventArgs e)
        {
            var projectsManagerViewControl = sender as XamDockManager;
            if (projectsManagerViewControl.DataContext is IProjectsManagerViewViewModel viewModel)
            {
                var paneGuid = e.NewPane.SerializationId;
                var tab = viewModel.AllProjects.FirstOrDefault(p => p.Project.Guid.ToString() == paneGuid);
                // A pane with no matching project, such as a placeholder id or a project no longer
                // listed, keeps what the layout gave it but still gets the Closed handler.
                if (tab != null)
                {
                    e.NewPane.Header = tab.Name;
                    e.NewPane.Content = new ProjectDetailView();
                    e.NewPane.DataContext = tab.ProjectDetailViewModel;
                    e.NewPane.CloseAction = PaneCloseAction.RemovePane;
                }

                e.NewPane.Closed += ContentPane_Closed;
            }
        }

        private void OnResetToDefaultManagerViewEvent(ResetToDefaultManagerViewEvent e)
        {
            _isResettingLayout = true;

            // Every pane except the projects list is captured before closing, in activation order,
            // so the same ContentPane objects can be re-added after the default layout is loaded.
            var tabs = DockManager.GetPanes(PaneNavigationOrder.ActivationOrder).Where(cp => cp.Name != "ProjectsListContentPane").ToList();
            foreach (var tab in tabs)
            {
                tab.ExecuteCommand(ContentPaneCommands.Close);
            }

            // Loading the default layout while the detail tabs are closed keeps them from being
            // placed by it.
            LoadLayout(e.DefaultLayout);

            foreach (var tab in tabs)
            {
                // Removing before adding guarantees exactly one Closed subscription, whether or
                // not ContentPane_Closed already detached itself during the close above.
                tab.Closed -= ContentPane_Closed;
                tab.Closed += ContentPane_Closed;
                ProjectDetailsTabPane.Items.Add(tab);
            }

            _isResettingLayout = false;
        }

        private void LoadLayout(string layout)
        {
            // A null or empty layout is skipped, keeping the current arrangement.
            if (!string.IsNullOrEmpty(layout))
            {
                DockManager.LoadLayout(layout);
            }
        }

        private void DockManager_PaneDragOver(object sender, PaneDragOverEventArgs e)
        {
            // Only the first dragged pane is checked, by its direct Content. A projects list may
            // not join a group that contains a ProjectDetailView anywhere in its visual tree, and
            // any other pane may not join a group that contains the ProjectsListView. The same
            // rule repeats for the move-in-group, split and tab-group actions below.
            if (e.DragAction is Infragistics.Windows.DockManager.Dragging.AddToGroupAction addToGroupAction)
            {
                if (e.Panes[0].Content is ProjectsListView)
                {
                    var x = FindVisualChild<ProjectDetailView>(addToGroupAction.Group);
                    if (x != null)
                    {
                        e.IsValidDragAction = false;
                    }
                }
                else
                {
                    var x = FindVisualChild<ProjectsListView>(addToGroupAction.Group);
                    if (x != null)
                    {
                        e.IsValidDragAction = false;
                    }
                }
            }

            if (e.DragAction is Infragistics.Windows.DockManager.Dragging.MoveInGroupAction moveInGroupAction)
            {
                if (e.Panes[0].Content is ProjectsListView)
                {
                    var x = FindVisualChild<ProjectDetailView>(moveInGroupAction.Group);
                    if (x != null)
                    {
                        e.IsValidDragAction = false;
                    }
                }
                else
                {
                    var x = FindVisualChild<ProjectsListView>(moveInGroupAction.Group);
                    if (x != null)
                    {
                        e.IsValidDragAction = false;
                    }
                }
            }

            if (e.DragAction is Infragistics.Windows.DockManager.Dragging.NewSplitPaneAction newSplitPaneAction)
            {
                if (e.Panes[0].Content is ProjectsListView)
                {
                    var x = FindVisualChild<ProjectDetailView>(newSplitPaneAction.Pane);
                    if (x != null)
                    {
                        e.IsValidDragAction = false;
                    }
                }
                else
                {
                    var x = FindVisualChild<ProjectsListView>(newSplitPaneAction.Pane);
                    if (x != null)
                    {
                        e.IsValidDragAction = false;
                    }
                }
            }

            if (e.DragAction is Infragistics.Windows.DockManager.Dragging.NewTabGroupAction newTabGroupAction)
            {
                if (e.Panes[0].Content is ProjectsListView)
                {
                    var x = FindVisualChild<ProjectDetailView>(newTabGroupAction.Pane);
                    if (x != null)
                    {
                        e.IsValidDragAction = false;
                    }
                }
                else
                {
                    var x = FindVisualChild<ProjectsListView>(newTabGroupAction.Pane);
                    if (x != null)
                    {
                        e.IsValidDragAction = false;
                    }
                }
            }

            // A new root pane is allowed only when the dragged pane's visual tree contains the
            // ProjectsListView, so detail and placeholder panes cannot be docked as separate root
            // panes.
            if (e.DragAction is Infragistics.Windows.DockManager.Dragging.NewRootPaneAction newRootPaneAction)
            {
                var x = FindVisualChild<ProjectsListView>(e.Panes[0]);
                if (x != null)
                {
                    e.IsValidDragAction = true;
                }
                else
                {
                    e.IsValidDragAction = false;
                }
            }

            // Marking invalid drags handled stops the dock manager's default handling from
            // overriding the refusal.
            if (!e.IsValidDragAction)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Depth-first, pre-order search: each child is tested, then its subtree, before the next
        /// sibling, and the first match is returned. It returns null if nothing matches, including
        /// for an element whose visual children have not been created yet.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                    return (T)child;
                var childOfChild = FindVisualChild<T>(child);
                if (childOfChild != null)
                    return childOfChild;
            }
            return null;
        }

        private void Button_LostFocus(object sender, RoutedEventArgs e)
        {
            // Focus returns to the search box through a queued dispatcher call, so it runs after
            // the current focus change finishes rather than inside it; marking the event handled
            // stops it from bubbling further.
            Dispatcher.BeginInvoke(new Action(() => ProjectsListView.SearchBox.Focus()));
            e.Handled = true;
        }
    }
}
