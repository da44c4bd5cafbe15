/*
 * Base command that moves the files held by an assignable-file condition into one fixed phase,
 * chosen at construction, and checks them in. Its enabled state mirrors the condition's boolean
 * value, and each change of that value is relayed as a CanExecuteChanged notification. Subclasses
 * therefore supply only the phase and their menu metadata.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Commands.ChangePhase
{
    public class ChangePhaseCommand : AbstractManagerCommand
    {
        #region - fields and constructor -

        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectPhasesService _projectPhasesService;

        /// <summary>
        /// Fixed for the life of the instance; its enum name is the phase string Execute hands to
        /// the phases service.
        /// </summary>
        private readonly FilePhase _filePhase;
        /// <summary>
        /// Protected so derived commands can read the same Project when deciding visibility.
        /// </summary>
        protected readonly ISelectedFileCanBeAssignedCondition _condition;

        public ChangePhaseCommand(
            IEventAggregator eventAggregator, 
            IProjectPhasesService projectPhasesService, 
            FilePhase filePhase,
            ISelectedFileCanBeAssignedCondition condition) 
        {
            _eventAggregator = eventAggregator;
            _projectPhasesService = projectPhasesService;

            _filePhase = filePhase;
            _condition = condition;
            // Relays each change of the condition's value, so bound controls re-query CanExecute.
            _condition.ValueChanged += _condition_ValueChanged;
        }

        #endregion

        public override bool CanExecute(object parameter)
        {
            return _condition.Value;
        }

        public override void Execute(object parameter)
        {
            // Files and Project are read at the moment of execution, so the call acts on the
            // condition's current state rather than on an earlier snapshot.
            _projectPhasesService.ChangeFilesPhaseWithCheckIn(_filePhase.ToString(), _condition.Files, _condition.Project);
        }

        void _condition_ValueChanged(ICondition condition)
        {
            OnCanExecuteChanged();
        }
    }
}
