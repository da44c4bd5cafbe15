/*
 * Assigns users to one fixed file phase for the files chosen in the manager view, and keeps the
 * command's enabled state in step with a shared selection condition. The phase is set at
 * construction. The files and project are read from the condition each time Execute runs. After
 * the assignment call, a files-updated event carrying the project's Guid is published so other
 * listeners learn of the change.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands.AssignUser
{
    public class AssignUsersCommand : AbstractManagerCommand
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectServerAssignmentService _projectServerAssignmentService;
        private readonly FilePhase _filePhase;
        /// <summary>
        /// Protected so the phase subclasses can read the selected project when deciding whether
        /// they are visible.
        /// </summary>
        protected readonly ISelectedFileCanBeAssignedCondition _condition;

        public AssignUsersCommand(IEventAggregator eventAggregator, IProjectServerAssignmentService projectServerAssignmentService, FilePhase filePhase, ISelectedFileCanBeAssignedCondition condition)
        {
            _eventAggregator = eventAggregator;
            _projectServerAssignmentService = projectServerAssignmentService;
            _filePhase = filePhase;
            _condition = condition;
            // Without this subscription, a change in the selection would never raise a new
            // CanExecute query.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        public override bool CanExecute(object parameter)
        {
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {
            _projectServerAssignmentService.AssignUsersToPhase(_filePhase.ToString(), _condition.Files, _condition.Project);
            // Published only after the assignment call returns; Project must be set, since its
            // Guid is read here.
            _eventAggregator.Publish<ProjectFilesUpdatedEvent>(new ProjectFilesUpdatedEvent(_condition.Project.Guid));
        }

        private void _condition_ValueChanged(ICondition a)
        {
            OnCanExecuteChanged();
        }
    }
}
