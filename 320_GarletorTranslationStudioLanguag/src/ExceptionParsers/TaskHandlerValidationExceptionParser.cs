/*
 * Turns a validation ApiClientException, raised while accepting or rejecting a task, into a
 * CloudError with a localized message. It returns null when the error's detail list is null, while
 * an empty list yields the generic invalid request message. Otherwise it starts from that generic
 * message and looks for details whose code is "invalid", matched against three field names. The
 * checks run in order and each match overwrites the message, so task.assignees wins over taskId,
 * and taskId wins over userId.
 */
using System.Linq;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.Core.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.TranslationStudio.Common.Files.TaskActionDialog;

namespace Garletor.TranslationStudio.LanguageCloud.ExceptionParsers
{
    public class TaskHandlerValidationExceptionParser : ICloudValidationExceptionParser
    {
        private readonly string _taskName;
        private readonly TaskAction _selectedAction;

        /// <summary>
        /// Matched against each error detail's Name, always together with Code "invalid".
        /// </summary>
        private const string ErrorDetailUserId = "userId";
        private const string ErrorDetailTaskId = "taskId";
        private const string ErrorDetailTaskAssignees = "task.assignees";

        public TaskHandlerValidationExceptionParser(string taskName, TaskAction selectedAction)
        {
            _taskName = taskName;
            _selectedAction = selectedAction;
        }

        public CloudError GetError(ApiClientException exception)
        {
            // when parse on success - return the cloud error with appropriate message

            if (exception.ApiError.Details == null)
            {
                return null;
            }

            var returnValue = new CloudError
            {
                Code = "ErrorCodeValidation",
                Message = StringResources.LCNotification_InvalidRequestMessage
            };

            if (exception.ApiError.Details.Any(errorDetail =>
                errorDetail.Code == "invalid" && errorDetail.Name == ErrorDetailUserId))
            {
                // A bad userId picks the already-owned text for the chosen action; any action
                // other than Accept gets the reject text.
                returnValue.Message = returnValue.Message = (_selectedAction == TaskAction.Accept) ? string.Format(StringResources.AcceptTaskError_TaskAlreadyOwned, _taskName) : string.Format(StringResources.RejectTaskError_TaskAlreadyOwned, _taskName);
            }

            if (exception.ApiError.Details.Any(errorDetail =>
                errorDetail.Code == "invalid" && errorDetail.Name == ErrorDetailTaskId))
            {
                returnValue.Message = returnValue.Message = (_selectedAction == TaskAction.Accept) ? string.Format(StringResources.AcceptTaskError_InvalidState, _taskName) : string.Format(StringResources.RejectTaskError_InvalidState, _taskName);
            }

            if (exception.ApiError.Details.Any(errorDetail =>
                errorDetail.Code == "invalid" && errorDetail.Name == ErrorDetailTaskAssignees))
            {
                // A bad assignee list always uses the reject text, whatever the selected action.
                returnValue.Message = string.Format(StringResources.RejectTaskError_LastAssignee, _taskName);
            }

            return returnValue;
        }
    }
}
