using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;

namespace MideLix.ProjectManagement.UI.Helpers
{
    /// <summary>
    /// Makes the manager commands the modules register (the projects' commands, the files' menu bar and menu commands)
    /// when the manager's views have loaded, as the commands take the window's services; the files' batch task
    /// commands are made for the project whose files they are.
    /// </summary>
    public class ManagerCommandsFactory : IManagerCommandsFactory
    {
        private readonly IContainer _container;
        private List<IManagerCommand> _commands = new List<IManagerCommand>();
        private List<IManagerFileMenuBarCommand> _filesCommands = new List<IManagerFileMenuBarCommand>();
        private List<IManagerFileMenuCommand> _filesMenuCommands = new List<IManagerFileMenuCommand>();
        private IBatchTasksCommandsProvider _batchTasksCommandsProvider;

        public ManagerCommandsFactory(IContainer container)
        {
            _container = container;
        }

        public void Init()
        {
            _commands = _container.GetAllInstancesFor<IManagerCommand>().OrderBy(c => c.Info.PositionInGroup).ToList();
            _filesCommands = _container.GetAllInstancesFor<IManagerFileMenuBarCommand>().ToList();
            _filesMenuCommands = _container.GetAllInstancesFor<IManagerFileMenuCommand>().ToList();
            _batchTasksCommandsProvider = _container.GetInstance<IBatchTaskCommandsProviderBuilder>().BuildProvider();
        }

        public List<IManagerCommand> GetCommands()
        {
            return _commands;
        }

        /// <summary>
        /// The files' menu bar commands the modules register, with the batch tasks the project's files allow.
        /// </summary>
        public List<MenuControlCommandModelList> GetFilesCommands(IProject project)
        {
            var batchTaskCommands = project == null || _batchTasksCommandsProvider == null
                ? new List<IManagerFileCommand>()
                : _batchTasksCommandsProvider.GetBatchTaskCommands(project);
            return GroupCommands(_filesCommands.Cast<IManagerFileCommand>().Concat(batchTaskCommands));
        }

        public List<MenuControlCommandModelList> GetFilesMenuCommands(IProject project)
        {
            return GroupCommands(_filesMenuCommands);
        }

        /// <summary>
        /// The visible commands in their groups, the groups ordered by their InsertAfter/InsertBefore ids and the commands
        /// of a group by their position in it.
        /// </summary>
        private static List<MenuControlCommandModelList> GroupCommands(IEnumerable<IManagerFileCommand> commands)
        {
            var visible = commands.Where(c => c.IsVisible).ToList();
            var groups = visible.Select(c => c.Info.Group).Distinct().ToList();
            TopologicalSort<ManagerFilesCommandGroup>.Sort(groups);

            return groups.Select(group =>
            {
                var list = new MenuControlCommandModelList(group.Title, group.Icon);
                list.AddRange(visible.Where(c => c.Info.Group == group)
                    .OrderBy(c => c.Info.PositionInGroup)
                    .Select(c => c.GetCommandModel()));
                return list;
            }).ToList();
        }
    }
}
