/*
 * Releases a completed manual task back to the cloud by changing its state to Completed through
 * StudioBFF. Before that it checks locally that the task is completed and remotely that it is
 * assigned to the current user. The BFF service, a task management service and the task itself
 * arrive positionally in args. Each outcome ends in a notification in one task notification group:
 * a release-finished notice on success, an already-released notice when a check fails, or an error
 * notice whose link shows the failure details. Every notification from one instance reuses a
 * single notification id, created once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Notifications;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class ReleaseTaskFileInLanguageCloudOperation : IProjectOperation
    {
        private const string OperationId = "ReleaseTaskFileInLanguageCloudOperation";
        /// <summary>
        /// Group key shared by both notification kinds; it files them into one group and also
        /// serves as the clear-action and command key.
        /// </summary>
        private const string LanguageCloudGroupNotificationKey = "LCTaskNotificationGroup";
        private readonly IMessageService _messageService;
        private readonly ICloudExceptionParser _cloudExceptionParser;
        private readonly ILogger _logger;
        private readonly INotificationShower _notificationShower;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
        private readonly IProcessStarter _processStarter;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        /// <summary>
        /// Fixed for the life of the instance, so repeated executions of the same instance post
        /// their notifications under the same id.
        /// </summary>
        private readonly Guid _notificationId;

        public IProjectOperationSpecification OperationSpecification { get; set; }
        public ReleaseTaskFileInLanguageCloudOperation(IProjectOperationSpecification specification,
            IMessageService messageService,
            ICloudExceptionParser cloudExceptionParser,
            ILogger<ReleaseTaskFileInLanguageCloudOperation> logger,
            INotificationShower notificationShower,
            IEventAggregator eventAggregator,
            ILanguageCloudUriHelper languageCloudUriHelper,
            IProcessStarter processStarter,
            IExceptionHandlingService exceptionHandlingService)
        {
            OperationSpecification = specification;
            _messageService = messageService;
            _cloudExceptionParser = cloudExceptionParser;
            _logger = logger;
            _notificationShower = notificationShower;
            _eventAggregator = eventAggregator;
            _languageCloudUriHelper = languageCloudUriHelper;
            _processStarter = processStarter;
            _exceptionHandlingService = exceptionHandlingService;
            _notificationId = Guid.NewGuid();
        }
        

        public bool IsAllowed(IProject project, string operationId)
        {
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) && OperationSpecification.IsSatisfiedBy(project);
        }

        /// <summary>
        /// Runs the asynchronous operation and waits for its result.
        /// </summary>
        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            return Task.Run(() => ExecuteAsync(project, operationId, args)).GetAwaiter().GetResult();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            // Exactly three arguments are required: the StudioBFF service, the task management
            // service and the manual task, in that order.
            if (args == null || args.Length != 3)
            {
                throw new ArgumentNullException(StringResources.WrongNumberOfArgumentsReceived);
            }

            var studioBffService = args[0] as IStudioBFFService;
            var taskManagementService = args[1] as ITaskManagementService;
            var task = args[2] as IManualTask;


            // The status check needs no network call and runs before the try, so a task that is
            // not completed never reaches the cloud; the user gets both a message box and an
            // already-released notification.
            if (task.Status != Garletor.ProjectApi.TaskStatus.Completed)
            {
                _messageService.ShowInformation(StringResources.ReleaseTaskOperation_InvalidStatus, StringResources.ReleaseTask);
                // The notification title uses the first file of the task, so the task is expected
                // to have at least one file.
                ShowFinishNotification(task.Files[0].ProjectFile.Filename, true, task.Id.ToString(), project.Guid);
                return new SimpleBooleanProjectOperationResult(false);
            }

            try
            {
                // The task id goes through ConvertToMongoId for the assignment lookup, while the
                // state-change request below uses the plain string form of the same id.
                if (!await taskManagementService.IsTaskAssignedToCurrentUser(task.Id.ConvertToMongoId(), studioBffService))
                {
                    _messageService.ShowInformation(StringResources.ReleaseTaskOperation_AssignedToAnotherUser, StringResources.ReleaseTask);
                    ShowFinishNotification(task.Files[0].ProjectFile.Filename, true, task.Id.ToString(), project.Guid);
                    return new SimpleBooleanProjectOperationResult(false);
                }

                // A single-task request that moves the task to Completed with an empty
                // TaskOutcome; the release is expressed as this state change.
                var request = new ChangeTaskStateRequest
                {
                    TaskOutcome = new TaskOutcome(),
                    TaskState = TaskState.Completed,
                    TaskIds = new List<string> { task.Id.ToString() }
                };

                var tasksResponse = await studioBffService.ChangeTasksStateAsync(request).ConfigureAwait(false);
                // Only the first response item is inspected, matching the one id sent in the
                // request.
                var item = tasksResponse.Items.FirstOrDefault();
                if (item.Succeded)
                {
                    ShowFinishNotification(task.Files[0].ProjectFile.Filename, false, task.Id.ToString(), project.Guid);
                }
                else
                {
                    ShowErrorNotification(task.Files[0].ProjectFile.Filename, project.Guid, new InvalidOperationException(StringResources.ReleaseUnfinishedNotificationTitle));
                }
                // The result mirrors that item: its Succeded flag becomes the success value and
                // its Id the payload, on both branches above.
                return new SimpleBooleanProjectOperationResult(item.Succeded)
                { Result = item.Id };
            }
            catch (Exception exception)
            {
                // Every failure is logged, but a message box appears only for recognised cloud
                // errors; the error notification is shown for all of them.
                _logger.LogError(exception, exception.Message);
                var cloudError = _cloudExceptionParser.GetError(exception);
                if (cloudError != null)
                {
                    _messageService.ShowError(StringResources.RefreshFileError);
                }
                ShowErrorNotification(task.Files[0].ProjectFile.Filename, project.Guid, exception);
            }

            // Reached only through the catch, since the try returns on every path it completes.
            return new SimpleBooleanProjectOperationResult(false);
        }

        public override bool Equals(object obj)
        {
            // Any two instances compare equal regardless of their fields, so equality-based
            // collections treat this operation as a single entry.
            return obj is ReleaseTaskFileInLanguageCloudOperation;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps GetHashCode consistent with Equals, which treats all instances
            // as equal.
            return 72896119;
        }

        private void ShowFinishNotification(string taskName, bool alreadyReleased, string taskId, Guid projectId)
        {
            // The alreadyReleased flag is set when the task cannot be released by this user or is
            // not completed.
            var description = alreadyReleased
                ? StringResources.AlreadyReleasedNotificationDescription
                : StringResources.ReleaseFinishedNotificationDescription;

            // The link action is an OpenTaskInLanguageCloudCommand built from this task id, the
            // group key and the instance's notification id.
            var command = new OpenTaskInLanguageCloudCommand(LanguageCloudGroupNotificationKey, _notificationId, taskId,  _eventAggregator, _languageCloudUriHelper, _processStarter);
            _notificationShower.Create(string.Format(StringResources.ReleaseFinishedNotificationTitle, taskName), _notificationId).WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string> { description }).WithLinkAction(command).WithClearAction(LanguageCloudGroupNotificationKey).Show(LanguageCloudGroupNotificationKey, StringResources.TaskHandlerNotificationGroup_Title);
        }

        private void ShowErrorNotification(string taskName, Guid projectId, Exception exception)
        {
            // The description names the task's file while the title stays fixed; the exception
            // travels only inside the link command.
            var description = string.Format(StringResources.ReleaseUnfinishedNotificationDescription,
                taskName);

            var command = new ShowOperationFailedDetailsWithMessageCommand(exception,LanguageCloudGroupNotificationKey, _notificationId, _eventAggregator, _messageService, _exceptionHandlingService);

            _notificationShower.Create(StringResources.ReleaseUnfinishedNotificationTitle, _notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string> { description })
                .WithLinkAction(command)
                .WithClearAction(LanguageCloudGroupNotificationKey)
                .Show(LanguageCloudGroupNotificationKey, StringResources.TaskHandlerNotificationGroup_Title);
        }
    }
}
