/*
 * Reverts tasks for one or more project files by asking StudioBFF to create a new
 * human-translation manual task for each file, with all requests running concurrently. For every
 * file the user sees a started notification, then either a completed one or, for recognised cloud
 * errors, a failed one carrying the cloud message. All of these use one notification id, created
 * at the start of each execution. Any failure is rethrown to ExecuteAsync, which waits for every
 * revert to finish and then reports a single false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class RevertTaskInLanguageCloudOperation : IProjectOperation
    {
        private const string Id = "RevertTaskInLanguageCloudOperation";
        /// <summary>
        /// Replaced on every ExecuteAsync call, so all files in one call share an id but separate
        /// calls do not.
        /// </summary>
        private Guid _notificationId;
        private readonly ICloudExceptionParser _cloudExceptionParser;
        private readonly INotificationShower _notificationShower;
        private const string RevertTaskNotificationKey = "RevertTaskNotificationGroup";

        public RevertTaskInLanguageCloudOperation(IProjectOperationSpecification specification, ICloudExceptionParser cloudExceptionParser, INotificationShower notificationShower)
        {
            _cloudExceptionParser = cloudExceptionParser;
            _notificationShower = notificationShower;
            OperationSpecification = specification;
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) &&
                   OperationSpecification.IsSatisfiedBy(project);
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
            _notificationId = Guid.NewGuid();
            // Assumed successful until a revert fails, so an empty file array yields true without
            // any cloud call.
            var operationResult = new SimpleBooleanProjectOperationResult(true);
            if (args == null || args.Length != 2)
            {
                throw new ArgumentNullException(StringResources.WrongNumberOfArgumentsReceived);
            }

            var studioBffService = args[0] as IStudioBFFService;
            var manualTasks = args[1] as IManualTaskFile[];

            try
            {
                // Select is lazy, and Task.WhenAll enumerates it, starting every RevertTask at
                // once. If args[1] is not an IManualTaskFile array the sequence is null,
                // Task.WhenAll throws ArgumentNullException, and the catch turns that into a false
                // result.
                var revertTasks = manualTasks?.Select((task) =>
                RevertTask(project, task, studioBffService, _notificationId));
                // WhenAll completes only after every revert has finished, so one failing file does
                // not stop the others. With three files of which one fails, two completed
                // notifications appear and the result is false.
                await Task.WhenAll(revertTasks).ConfigureAwait(false);
            }
            catch (Exception)
            {
                operationResult.IsSuccesful = false;
                return operationResult;
            }

            return operationResult;
        }

        private async Task RevertTask(IProject project, IManualTaskFile manualTask, IStudioBFFService studioBffService, Guid notificationId)
        {
            try
            {
                // The started notification is shown inside the try, so a failure while showing it
                // is handled like a failed request.
                var firstNotification = _notificationShower.Create(string.Format(StringResources.RevertTaskStartedNotificationTitle,
                        manualTask.ProjectFile.Filename), notificationId)
                    .WithOwner(project.Guid)
                    .WithAlwaysVisibleDetails(new List<string> { StringResources.RevertTaskStartedNotificationDescription })
                    .WithClearAction(RevertTaskNotificationKey)
                    .Show(RevertTaskNotificationKey, StringResources.RevertTaskNotificationGroupTitle);

                // The new task targets this file by its project file Guid, and the task type is
                // the fixed string human-translation.
                var request = new CreateNewTaskRequest
                {
                    ProjectId = project.Guid.ToString(),
                    TargetFileId = manualTask.ProjectFile.Guid.ToString(),
                    TaskType = "human-translation"
                };
                var result = await studioBffService.CreateNewManualTaskAsync(request).ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                var cloudError = _cloudExceptionParser.GetError(exception);
                if (cloudError != null)
                {
                    var notification = _notificationShower.Create(string.Format(StringResources.RevertTaskFailedNotificationTitle,
                            manualTask.ProjectFile.Filename), notificationId)
                        .WithOwner(project.Guid)
                        .WithAlwaysVisibleDetails(new List<string> { cloudError.Message })
                        .WithClearAction(RevertTaskNotificationKey)
                        .Show(RevertTaskNotificationKey, StringResources.RevertTaskNotificationGroupTitle);
                }

                // Rethrown after notifying so the faulted task reaches Task.WhenAll; errors the
                // parser does not recognise get no failed notification but still fail the
                // operation.
                throw;
            }

            // Reached only when the request succeeded, so a file never gets both a completed and a
            // failed notification.
            var notificationSecondUpdated = _notificationShower.Create(string.Format(StringResources.RevertTaskCompletedNotificationTitle,
                    manualTask.ProjectFile.Filename), notificationId)
                .WithOwner(project.Guid)
                .WithAlwaysVisibleDetails(new List<string> { StringResources.RevertTaskCompletedNotificationDescription })
                .WithClearAction(RevertTaskNotificationKey)
                .Show(RevertTaskNotificationKey, StringResources.RevertTaskNotificationGroupTitle);
        }

        public override bool Equals(object obj)
        {
            // All instances compare equal, and the constant hash below keeps GetHashCode
            // consistent with that.
            return obj is RevertTaskInLanguageCloudOperation;
        }

        public override int GetHashCode()
        {
            return 72822117;
        }
    }
}
