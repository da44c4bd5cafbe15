/*
 * Supplies the manager view's command list, its file command menus and context menu items, and a
 * check of which project types are supported. When built with an event aggregator, it subscribes
 * to two events. The views-loaded event initializes the command factory and builds the command
 * list from the factory's commands. The switch-to-projects event makes the projects view active in
 * the studio window. Until views-loaded fires, the command list is null, so GetCommandsList
 * returns null and AddCommand returns false. File command lists pass straight through to the
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Controls;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model;
using Garletor.TranslationStudio.Api.Common;

namespace MideLix.ProjectManagement.UI.Services
{
    [ExcludeFromCodeCoverage]
    public class ManagerCommandsService : IManagerCommandsService
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IStudioWindow _studioWindow;
        private readonly IManagerCommandsFactory _managerCommandsFactory;
        private List<MenuControlCommandModel> _commandsList;

        public ManagerCommandsService(IEventAggregator eventAggregator,
                        IStudioWindow studioWindow,
                        IManagerCommandsFactory managerCommandsFactory)
        {
            _eventAggregator = eventAggregator;
            _studioWindow = studioWindow;
            _managerCommandsFactory = managerCommandsFactory;

            // With no aggregator, no handlers are attached, so the command list is never built and
            // stays null.
            if (_eventAggregator != null)
            {
                SetupObservers();
            }
        }

        private void SetupObservers()
        {
            _eventAggregator.GetEvent<ViewsLoadedEvent>().Subscribe(OnViewsLoaded);
            _eventAggregator.GetEvent<SwitchToProjectsViewEvent>().Subscribe(OnSwitchToProjectsView);
        }

        private void OnViewsLoaded(ViewsLoadedEvent viewsLoaded)
        {
            // Get the manager's commands
            _managerCommandsFactory.Init();
            // Init runs first so the factory is ready when InitializeCommandsList calls
            // GetCommands. Each views-loaded event replaces the list, dropping commands added
            // earlier through AddCommand.
            _commandsList = InitializeCommandsList();
        }

        public bool AddCommand(MenuControlCommandModel model)
        {
            // Any exception while adding, including the null list before views load, becomes a
            // false result. A duplicate model is simply added again.
            try
            {
                _commandsList.Add(model);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public List<MenuControlCommandModel> GetCommandsList()
        {
            // Returns the field itself, so callers that change the list change the service's list.
            return _commandsList;
        }
        public List<MenuControlCommandModelList> GetFilesCommands(IProject project)
        {
            return _managerCommandsFactory.GetFilesCommands(project);
        }

        public List<MenuControlCommandModelList> GetFilesMenuCommands(IProject project)
        {
            return _managerCommandsFactory.GetFilesMenuCommands(project);
        }

        public event EventHandler SelectedFilesChanged;
        public event EventHandler SelectedProjectChanged;

        public bool IsProjectSupported(IProject project)
        {
            // A null or disabled project is unsupported whatever its type.
            if (project == null || project.IsProjectDisabled)
            {
                return false;
            }

            // Only these eight project types are supported; any other type yields false.
            return project.ProjectType == ProjectType.Batch ||
                   project.ProjectType == ProjectType.LocalProjectPackage ||
                   project.ProjectType == ProjectType.TMProject ||
                   project.ProjectType == ProjectType.Online ||
                   project.ProjectType == ProjectType.Azure ||
                   project.ProjectType == ProjectType.AzureStandard ||
                   project.ProjectType == ProjectType.Aws ||
                   project.ProjectType == ProjectType.RemotePackage;
        }

        public List<MenuItem> GetContextMenuItems(List<ContextMenuModel> contextMenuModels)
        {
            // Builds one top-level menu item per model, keeping the input order; the list itself
            // must not be null.
            return contextMenuModels.Select(CreateMenuItem).ToList();
        }

        /// <summary>
        /// Recurses over child models, so the menu's depth follows the model tree. A model with a
        /// null or empty child list yields a leaf item, and every item gets true as its command
        /// parameter.
        /// </summary>
        private MenuItem CreateMenuItem(ContextMenuModel menuItemModel)
        {
            var menuItem = new MenuItem
            {
                Header = menuItemModel.CommandName,
                Command = menuItemModel.Command,
                CommandParameter = true,
                Icon = new Image { Source = menuItemModel.Image }
            };

            if (menuItemModel.Models != null && menuItemModel.Models.Count > 0)
            {
                foreach (ContextMenuModel childMenuItemModel in menuItemModel.Models)
                {
                    var childMenuItem = CreateMenuItem(childMenuItemModel);
                    menuItem.Items.Add(childMenuItem);
                }
            }

            return menuItem;
        }

        private void OnSwitchToProjectsView(SwitchToProjectsViewEvent switchToProjectsViewEvent)
        {
            // Looks the view up by the fixed key "ProjectsView" before activating it.
            IView projectsView = _studioWindow.Views["ProjectsView"];
            _studioWindow.ActiveView = projectsView;
        }

        private List<MenuControlCommandModel> InitializeCommandsList()
        {
            var list = new List<MenuControlCommandModel>();
            List<IManagerCommand> commands = _managerCommandsFactory.GetCommands();
            // Each factory command supplies its own menu model, in the factory's order.
            list.AddRange(commands.ConvertAll(
                action =>
                    {
                        return action.GetCommandModel();
                    }));

            return list;
        }
    }
}
