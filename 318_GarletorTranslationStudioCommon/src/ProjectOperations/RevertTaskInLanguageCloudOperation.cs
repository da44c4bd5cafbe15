/*
 * Reverts selected cloud files to a new human-translation task, one request per file, all sent
 * concurrently. Each request reports start, failure or completion through the notifier under one
 * notification id shared by the run. Any failure makes the whole operation return an unsuccessful
 * result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.BestMatchService.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.ProjectOperationResults;
using Garletor.TranslationStudio.Common.LanguageCloud;

namespace Garletor.TranslationStudio.Common.ProjectOperations
{
    public class RevertTaskInLanguageCloudOperation : IProjectOperation
    {
        private static readonly string Id = "RevertTaskInLanguageCloudOperation";
        private readonly IRevertTaskNotifier _notifier;
        /// <summary>
        /// Set anew on each ExecuteAsync call and shared by all of that run's per-file
        /// notifications.
        /// </summary>
        private Guid _notificationId;
        private readonly ICloudExceptionParser _cloudExceptionParser;

        public RevertTaskInLanguageCloudOperation(IProjectOperationSpecification specification, IEventAggregator aggregator, ICloudExceptionParser cloudExceptionParser)
        {
            _notifier = new RevertTaskNotifier(aggregator); 
            _cloudExceptionParser = cloudExceptionParser;
            OperationSpecification = specification;
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) &&
                   OperationSpecification.IsSatisfiedBy(project);
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            throw new NotSupportedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            _notificationId = Guid.NewGuid();
            var operationResult = new SimpleBooleanProjectOperationResult(true);

            // The arguments are the cloud service followed by an array of manual task files.
            if (args == null || args.Length != 2)
            {
                throw new ArgumentNullException(StringResources.WrongNumberOfArgumentsReceived);
            }

            var studioBFFService = args[0] as IStudioBFFService;
            var selectedFiles = args[1] as IManualTaskFile[];

            try
            {
                // Select is lazy, so the requests start only when WhenAll enumerates them. A null
                // file array throws here and produces an unsuccessful result.
                var rollbackTasks = selectedFiles.Select(task => RevertTask(project, task, studioBFFService, _notificationId));
                await Task.WhenAll(rollbackTasks);
            }
            catch (Exception)
            {
                operationResult.IsSuccesful = false;
                return operationResult;
            }

            return operationResult;
        }

        private async Task RevertTask(IProject project, IManualTaskFile manualTask, IStudioBFFService studioBFFService, Guid notificationId)
        {
            try
            {
                _notifier.ShowRevertTaskStartedNotification(notificationId, manualTask.ProjectFile.Filename);
                var request = new CreateNewTaskRequest()
                {
                    ProjectId = project.Guid.ToString(),
                    TargetFileId = manualTask.ProjectFile.Guid.ToString(),
                    TaskType = "human-translation",
                };

                var task = await studioBFFService.CreateNewManualTaskAsync(request).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
               // A failure notification is shown only when the parser yields an error. The rethrow
               // always happens, which faults the WhenAll in ExecuteAsync.
               var error = _cloudExceptionParser.GetError(ex);
                if (error != null)
               {
                   _notifier.ShowRevertTaskFailedNotification(notificationId, error, manualTask.ProjectFile.Filename);
               }
               throw;
            }

            // Reached only when the task creation did not throw.
            _notifier.ShowRevertTaskCompletedNotification(notificationId, manualTask.ProjectFile.Filename);
        }

        /// <summary>
        /// Every instance of this operation counts as equal to every other.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is RevertTaskInLanguageCloudOperation;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps GetHashCode consistent with Equals, which treats all instances
            // as equal.
            return 72822117;
        }
    }
}
