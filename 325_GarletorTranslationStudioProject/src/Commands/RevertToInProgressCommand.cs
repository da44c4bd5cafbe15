/*
 * Offers the revert-to-in-progress action for a single selected project. The selection lives in a
 * field that the SelectedProjectChangedEvent subscription overwrites, and CanExecute and Execute
 * both read it. CanExecute asks the project whether the operation is allowed. Execute asks the
 * user to confirm, runs the operation through the project and then publishes a status-change
 * event.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using SelectedProjectChangedEvent = Garletor.ProjectApi.Events.SelectedProjectChangedEvent;

namespace Garletor.TranslationStudio.ProjectManagement.Commands
{
    public class RevertToInProgressCommand : AbstractManagerCommand, IManagerCommand
    {
        private readonly IMessageService _messageService;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// CanExecute uses this id to ask permission and Execute uses it to run the operation, so
        /// changing it changes both.
        /// </summary>
        private const string OperationId = "RevertToInProgressProjectOperation";
        /// <summary>
        /// Null until the first selection event arrives, and CanExecute returns false while it is
        /// null.
        /// </summary>
        private IList<IProject> _selectedProjects;

        public RevertToInProgressCommand(IMessageService messageService, IProjectManagementService projectManagementService, IEventAggregator eventAggregator)
        {
            _messageService = messageService;
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectsChanged);
        }

        #region IManagerCommand Members

        /// <summary>
        /// Gets the manager command's info, contains action name, command name and command tooltip.
        /// Each command implementation must know its action, but not the fully-qualified command name or the tooltip.
        /// </summary>
        public IManagerCommandInfo Info
        {
            get
            {
                return new ManagerCommandInfo(ActionNames.RevertToInProgress.ToString(),
                                              StringResources.RevertToInProgressCommand_Name,
                                              StringResources.RevertToInProgressCommand_ToolTip,
                                              3);
            }
        }
        #endregion

        /// <summary>
        /// Determines whether this instance can execute, what sort of Project selection it accepts,
        /// i.e. Only one Project supported.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// <c>true</c> if this instance can execute the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(object parameter)
        {
            // Accepts exactly one non-null project. A selection of two projects, or an empty list,
            // gives false even if each project allows the operation.
            return _selectedProjects != null && _selectedProjects.Count == 1 &&
                   _selectedProjects[0] != null && _selectedProjects[0].AllowsOperation(OperationId);
        }

        public override void Execute(object parameter)
        {
            // Nothing happens unless the user answers Yes.
            if (_messageService.AskYesNoQuestion(StringResources.ReactivateProjectAction_Question) == Buttons.Yes)
            {
                // The selection is checked again because it may have changed while the question
                // was open.
                if (_selectedProjects != null && _selectedProjects.Count == 1 && _selectedProjects[0] != null)
                {
                    IProjectOperationResult result = _selectedProjects[0].ExecuteOperation(OperationId, _projectManagementService);
                    if (!result.IsSuccesful)
                    {
                        // If the failed result carries a string, the string is shown as an error
                        // and the method returns before the status event is published.
                        if (result.Result is string message)
                        {
                            _messageService.ShowError(message);
                            return;
                        }
                    }

                    // Other listeners learn of the change from this event, which carries the
                    // project's Guid.
                    _eventAggregator.Publish(new ProjectStatusChangedEvent( _selectedProjects[0].Guid));
                }
            }
        }

        private void OnSelectedProjectsChanged(SelectedProjectChangedEvent e)
        {
            _selectedProjects = e.SelectedProjects;
        }
    }
}
