/*
 * Offers a check-in action in the manager's file menu bar for files selected in a project-server
 * project. A shared selection condition supplies the project, the files and the enabled state. The
 * command listens to that condition's ValueChanged event to refresh whether it can run. On
 * execution it hands the project and files to the check-in worker, then publishes a files-updated
 * event keyed by the project's Guid.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using System;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands
{
    public class CheckInFilesCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private readonly ICheckInWorker _checkInWorker;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISelectedCheckInFileCondition _condition;
        /// <summary>
        /// Built by Info on first read and reused after that; it stays null until then.
        /// </summary>
        private IManagerFilesCommandInfo _info;
        public CheckInFilesCommand(IEventAggregator eventAggregator, 
            ICheckInWorker checkInWorker,
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            ISelectedCheckInFileCondition condition)
        {
            _checkInWorker = checkInWorker;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _eventAggregator = eventAggregator;
            _condition = condition;

            // Subscribing in the constructor means every change to the condition reaches this
            // command for as long as the subscription lasts.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    var headerInfo = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewCheckInGroupId",
                        "ManagerViewBatchTasksGroupId", 
                        "ManagerViewCheckOutGroupId",
                        null);

                    _info = new ManagerFilesCommandInfo(ActionNames.CheckIn.ToString(),
                        StringResources.ProjectServer_CheckIn_Name,
                        StringResources.ProjectServer_CheckIn_Description,
                        headerInfo,
                        0);
                }
                return _info;
            }
        }

        /// <summary>
        /// The null test comes first, so short-circuiting keeps ProjectType from being read on a
        /// missing project; a project of any other type hides the command.
        /// </summary>
        public bool IsVisible =>
            _condition.Project != null &&
            _condition.Project.ProjectType.Equals(ProjectType.ProjectServerProject);

        public override bool CanExecute(object parameter)
        {
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {
            _checkInWorker.CheckIn(_condition.Project, _condition.Files);

            // Runs only after CheckIn returns, so if the worker throws, no update event is sent.
            // Project must be set here because its Guid is read.
            _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_condition.Project.Guid));
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }
    }
}
