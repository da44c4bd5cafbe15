/*
 * Offers a force check-in action in the manager's file menu bar for a project-server project. A
 * dedicated selection condition provides the project, the files and the enabled flag, and its
 * ValueChanged event drives the command's can-execute refresh. Unlike the other file commands,
 * execution acts on one file only: the single selected file goes to the force check-in worker. A
 * files-updated event for the project's Guid follows, and it is published only when that worker
 * call is made.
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
    public class ForceCheckInCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IForceCheckInWorker _forceCheckInWorker;
        private readonly ISelectedForceCheckInFileCondition _condition;
        /// <summary>
        /// Lazily filled by Info and then kept, so later reads return the same instance.
        /// </summary>
        private IManagerFilesCommandInfo _info;

        public ForceCheckInCommand(
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            IEventAggregator eventAggregator,
            IForceCheckInWorker forceCheckInWorker,
            ISelectedForceCheckInFileCondition condition)
        {
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _eventAggregator = eventAggregator;
            _forceCheckInWorker = forceCheckInWorker;
            _condition = condition;

            // Keeps the command's enabled state in step with the force check-in selection
            // condition.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    // These arguments match those used by the check-in command, so both requests
                    // to the factory name the same check-in group.
                    var headerInfo = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewCheckInGroupId",
                        "ManagerViewBatchTasksGroupId", 
                        "ManagerViewCheckOutGroupId",
                        null);

                    _info = new ManagerFilesCommandInfo(ActionNames.ForceCheckIn.ToString(),
                        StringResources.ProjectServer_ForceCheckIn_Name,
                        StringResources.ProjectServer_ForceCheckIn_Description,
                        headerInfo, 1);
                }
                return _info;
            }
        }

        /// <summary>
        /// &amp;&amp; evaluates left to right, so a null project yields false before ProjectType is
        /// touched.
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
            // Acts only when exactly one file is selected. For example, a null array, an empty
            // array or two files leads to no worker call and no event, even if CanExecute returned
            // true.
            if (_condition.Files != null && _condition.Files.Length == 1)
            {
                _forceCheckInWorker.Execute(_condition.Project, _condition.Files[0]);

                // Sent only inside the single-file branch, after the worker returns; if the worker
                // throws, the event is not published.
                _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_condition.Project.Guid));
            }
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }
    }
}
