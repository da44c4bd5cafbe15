/*
 * Offers a check-out action in the manager's file menu bar for the selected files of a
 * project-server project. An injected selection condition holds the project, the file list and the
 * enabled flag. Changes to that condition re-trigger the base command's can-execute notification.
 * Execute passes the project and files to the check-out worker, then announces a files-updated
 * event for the project's Guid.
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
    public class CheckOutFilesCommand : AbstractManagerCommand, IManagerFileMenuBarCommand
    {
        private readonly ICheckOutWorker _checkOutWorker;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly ISelectedCheckOutFileCondition _condition;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Cached after the first Info read, so the group-header factory is called only once per
        /// command instance.
        /// </summary>
        private IManagerFilesCommandInfo _info;
        public CheckOutFilesCommand(IEventAggregator eventAggregator,
            ICheckOutWorker checkOutWorker, 
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            ISelectedCheckOutFileCondition condition)
        {
            _checkOutWorker = checkOutWorker;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _condition = condition;
            _eventAggregator = eventAggregator;

            // Without this handler, the command's enabled state would not follow the selection as
            // it changes.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        public IManagerFilesCommandInfo Info
        {
            get
            {
                if (_info == null)
                {
                    var headerInfo = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                        "ManagerViewCheckOutGroupId",
                        "ManagerViewCheckInGroupId", 
                        "ManagerViewCanceCheckOutGroupId",
                        null);

                    _info = new ManagerFilesCommandInfo(ActionNames.CheckOut.ToString(),
                        StringResources.ProjectServer_CheckOut_Name,
                        StringResources.ProjectServer_CheckOut_Description,
                        headerInfo, 1);
                }
                return _info;
            }
        }

        /// <summary>
        /// Visible only when a project is selected and its type equals ProjectServerProject; with
        /// no project, the &amp;&amp; stops before ProjectType is read.
        /// </summary>
        public bool IsVisible =>
            _condition.Project != null &&
            _condition.Project.ProjectType.Equals(ProjectType.ProjectServerProject);

        public override bool CanExecute(object parameter)
        {
            // Enabling rests entirely on the condition's current Value. Execute does not re-check
            // it.
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {
            _checkOutWorker.Execute(_condition.Project, _condition.Files);

            // The event follows the worker call, so a failure inside Execute skips it; Project
            // must be non-null for its Guid to be read.
            _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_condition.Project.Guid));
        }

        private void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }
    }
}
