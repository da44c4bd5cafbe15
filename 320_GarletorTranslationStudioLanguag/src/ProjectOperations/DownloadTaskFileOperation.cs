/*
 * Runs a task-handling-then-download flow for a project. It checks seven positional arguments,
 * lets the task handler update task statuses and choose which tasks need files, then hands those
 * tasks to the files handler for download. The project's IsTaskHandleAndFileDownloadInProgress
 * flag is raised before the task work and lowered on every exit path. Failures are logged and
 * returned as an unsuccessful result that carries the exception, instead of being thrown. Only the
 * asynchronous entry point does work; the synchronous one throws NotSupportedException.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files.TaskActionDialog;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class DownloadTaskFileOperation : IProjectOperation
    {
        /// <summary>
        /// IsAllowed compares this with the requested operation id, ignoring case.
        /// </summary>
        private const string OperationId = "DownloadTaskFiles";

        private readonly ILogger _logger;
        private readonly IFilesHandler _filesHandler;
        private readonly ITaskHandler _taskHandler;

        public DownloadTaskFileOperation(IProjectOperationSpecification specification, ILogger logger, IFilesHandler filesHandler, ITaskHandler taskHandler)
        {
            OperationSpecification = specification;
            _logger = logger;
            _filesHandler = filesHandler;
            _taskHandler = taskHandler;
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public bool IsAllowed(IProject project, string operationId)
        {
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase)
                && OperationSpecification.IsSatisfiedBy(project);
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            throw new NotSupportedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            // Stays true when no task needs downloading, so an empty selection still reports
            // success.
            var downloadResult = true;
            try
            {
                // A wrong argument count makes ValidateArgs throw, which lands in the catch below
                // and becomes a failed result. A wrong type at any position returns that failure
                // directly. In both cases the finally block still clears the progress flag.
                var argumentValidationResult = ValidateArgs(args);
                if (!argumentValidationResult.IsSuccesful)
                {
                    return argumentValidationResult;
                }

                // None of these casts gives null, because ValidateArgs has already checked each
                // position with a type pattern; args[4] is unboxed directly for the same reason.
                var bffService = args[0] as IStudioBFFService;
                var newManualTasks = args[1] as IManualTask[];
                var tasksToAutoAccept = args[2] as IManualTask[];
                var tasksAccepted = args[3] as IManualTask[];
                var taskAction = (TaskAction)args[4];
                var files = args[5] as ITranslatableFile[];
                var filesMetadataSettingsManager = args[6] as IFilesMetadataSettingsManager;

                // Set only after validation and reset in finally, so the flag does not stay raised
                // after an exception or an early return.
                project.IsTaskHandleAndFileDownloadInProgress = true;

                var completedAndUpdatedTasks = await _taskHandler.HandleTaskStatusesAsync(bffService, newManualTasks, tasksToAutoAccept, taskAction, files).ConfigureAwait(false);

                // Combines the accepted and to-download lists from the status step with the
                // caller's already-accepted tasks. The status step must finish first because its
                // output feeds this selection.
                var tasksForDownload = _taskHandler.GetTasksForDownload(completedAndUpdatedTasks.TasksAccepted.ToArray(), completedAndUpdatedTasks.TasksToDownload.ToArray(), tasksAccepted);

                if (tasksForDownload.Any())
                {
                    downloadResult = await _filesHandler.DownloadFilesAsync(bffService, files, tasksForDownload, project, filesMetadataSettingsManager).ConfigureAwait(false);
                }
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, exception.Message);
                // The exception object itself goes into Result so the caller can inspect it.
                return new SimpleBooleanProjectOperationResult(false) { Result = exception };
            }
            finally
            {
                project.IsTaskHandleAndFileDownloadInProgress = false;
            }

            return new SimpleBooleanProjectOperationResult(downloadResult);
        }

        /// <summary>
        /// Any two instances compare equal, whatever their handlers; GetHashCode returns a fixed
        /// value to match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DownloadTaskFileOperation;
        }

        public override int GetHashCode()
        {
            return 77467184;
        }

        /// <summary>
        /// Checks position by position and stops at the first mismatch. Null args, or a length
        /// other than seven, throws. A null or wrongly typed entry returns a failed result whose
        /// Result is an ArgumentNullException named after that parameter. Arrays must be non-null
        /// but may be empty.
        /// </summary>
        private IProjectOperationResult ValidateArgs(object[] args)
        {
            if (args == null || args.Length != 7)
            {
                throw new ArgumentNullException(StringResources.WrongNumberOfArgumentsReceived);
            }

            if (!(args[0] is IStudioBFFService bffService))
            {
                return new SimpleBooleanProjectOperationResult(false) { Result = new ArgumentNullException(nameof(bffService)) };
            }

            if (!(args[1] is IManualTask[] newManualTasks))
            {
                return new SimpleBooleanProjectOperationResult(false) { Result = new ArgumentNullException(nameof(newManualTasks)) };
            }

            if (!(args[2] is IManualTask[] tasksToAutoAccept))
            {
                return new SimpleBooleanProjectOperationResult(false) { Result = new ArgumentNullException(nameof(tasksToAutoAccept)) };
            }

            if (!(args[3] is IManualTask[] tasksAccepted))
            {
                return new SimpleBooleanProjectOperationResult(false) { Result = new ArgumentNullException(nameof(tasksAccepted)) };
            }

            if (!(args[4] is TaskAction taskAction))
            {
                return new SimpleBooleanProjectOperationResult(false) { Result = new ArgumentNullException(nameof(taskAction)) };
            }

            if (!(args[5] is ITranslatableFile[] files))
            {
                return new SimpleBooleanProjectOperationResult(false) { Result = new ArgumentNullException(nameof(files)) };
            }

            if (!(args[6] is IFilesMetadataSettingsManager filesMetadataSettingsManager))
            {
                return new SimpleBooleanProjectOperationResult(false) { Result = new ArgumentNullException(nameof(filesMetadataSettingsManager)) };
            }

            return new SimpleBooleanProjectOperationResult(true);
        }
    }
}
