/*
 * Runs the project's "CompleteProjectOperation" for a single selected project and tells the rest
 * of the application when it is done. CanCompleteProject and CompleteProject apply the same guard,
 * so a selection that enables the command is also one that runs it. CompleteProject passes the
 * project management service into the operation as its only argument. A failure whose result is a
 * string is shown as an error; otherwise a status-changed event carrying the project's Guid is
 * published.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Events;
using Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.Helpers
{
    public class CompleteProjectExecuter : ICompleteProjectExecuter
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Operation id looked up on the project; both methods must use this same id so the enable
        /// check matches what is run.
        /// </summary>
        private const string OperationId = "CompleteProjectOperation";

        public CompleteProjectExecuter(IProjectManagementService projectManagementService, IMessageService messageService, IEventAggregator eventAggregator)
        {
            _projectManagementService = projectManagementService;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
        }

        /// <inheritdoc/>
        public bool CanCompleteProject(IList<IProject> projects)
        {
            // Anything but exactly one non-null project (null list, empty list, two projects)
            // disables the command.
            if (projects == null || projects.Count != 1 || projects[0] == null)
            {
                return false;
            }

            return projects[0].AllowsOperation(OperationId);
        }

        /// <inheritdoc/>
        public void CompleteProject(IList<IProject> projects)
        {
            if (projects == null || projects.Count != 1 || projects[0] == null)
            {
                return;
            }

            var result = projects[0].ExecuteOperation(OperationId, new object[] { _projectManagementService });

            // A failed result whose Result is not a string falls through and still publishes the
            // event; only a string message stops the publish.
            if (!result.IsSuccesful)
            {
                var message = result.Result as string;
                if (message != null)
                {
                    _messageService.ShowError(message);
                    return;
                }
            }

            _eventAggregator.Publish(new ProjectStatusChangedEvent(projects[0].Guid));
        }
    }
}
