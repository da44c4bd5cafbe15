/*
 * Execute checks the selection again, asks a yes/no question, then runs the operation by its id on
 * the single project through the project management service. The operation's result decides what
 * follows. A failure that carries a string message is shown and ends the call. Any other outcome
 * publishes ProjectStatusChangedEvent with the project's Guid and re-evaluates the action's state.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    /// <summary>
    /// Takes the completed project selected in the projects view back into progress, after the user confirms, through
    /// the revert to in progress project operation; a failure the operation words is shown, otherwise the project's
    /// status change is announced.
    /// </summary>
    internal class ReactivateProjectAction : AbstractSelectedProjectAction
    {
        /// <summary>
        /// The same id is used for both AllowsOperation and ExecuteOperation, so the action's
        /// availability and what it runs stay in step.
        /// </summary>
        private const string OperationId = "RevertToInProgressProjectOperation";

        private readonly IProjectManagementService _projectManagementService;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;

        public ReactivateProjectAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
            IProjectsViewService projectsViewService, IMessageService messageService, IEventAggregator eventAggregator)
            : base(studioWindow, projectManagementService, projectsViewService)
        {
            _projectManagementService = projectManagementService;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
        }

        public override void Execute()
        {
            var projects = Projects;
            // The support check runs before the question, so the user is asked only when the
            // current selection allows the operation.
            if (!AreProjectsSupported(projects) || _messageService.AskYesNoQuestion(StringResources.ReactivateProjectAction_Question) != Buttons.Yes)
            {
                return;
            }

            var result = projects[0].ExecuteOperation(OperationId, _projectManagementService);
            // A failure whose Result is not a string shows nothing and falls through to the event
            // and update below.
            if (!result.IsSuccesful && result.Result is string message)
            {
                _messageService.ShowError(message);
                return;
            }

            _eventAggregator.Publish(new ProjectStatusChangedEvent(projects[0].Guid));
            // Re-evaluates whether the action is enabled, now that the project's status has
            // changed.
            UpdateAction();
        }

        protected override bool AreProjectsSupported(IProject[] projects)
        {
            // A null array, a count other than one, a null entry, or a project that does not allow
            // the operation each give false.
            return projects != null && projects.Length == 1 && projects[0] != null && projects[0].AllowsOperation(OperationId);
        }
    }
}
