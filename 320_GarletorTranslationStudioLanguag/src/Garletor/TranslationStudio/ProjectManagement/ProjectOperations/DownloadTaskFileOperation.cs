/*
 * Runs the task-status handling and file download for manual tasks in one asynchronous step. The
 * task handler first processes the tasks whose mapping files are deleted and the tasks that were
 * accepted, and returns two task collections. GetTasksForDownload combines these with the received
 * tasks, and the files handler downloads files only when that list is not empty. The project's
 * IsTaskHandleAndFileDownloadInProgress flag stays set for the whole run and is cleared in a
 * finally block. Exceptions are logged and swallowed, so the result is always true.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    using Garletor.ApiClientSdk.StudioBFF;
    using Garletor.BestMatchServiceStudioIntegration.Common;
    using Garletor.Desktop.Logger;
    using Garletor.Desktop.Platform.Implementation;
    using Garletor.Desktop.Platform.Services;
    using Garletor.ProjectApi;
    using Garletor.ProjectApi.Implementation.ProjectOperationResults;
    using Garletor.TranslationStudio.Api.ProjectManagement;
    using Garletor.TranslationStudio.Common.Files.TaskActionDialog;
    using Garletor.TranslationStudio.LanguageCloud.Notifications;
    using Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers;
    using Garletor.TranslationStudio.LanguageCloud.Synchronization;
    using System;
    using System.Linq;
    using System.Threading.Tasks;


    public class DownloadTaskFileOperation : IProjectOperation
    {
        /// <summary>
        /// Matched case-insensitively in IsAllowed.
        /// </summary>
        private const string OperationId = "DownloadTaskFiles";

        private IEventAggregator _aggregator;
        private readonly ILog _logger;
        private readonly BcmConverter _bcmConverter;
        private readonly IDownloadTaskFileOperationNotifier _downloadTaskFileOperationNotifier;
        private readonly IFilesHandler _filesHandler;
        private readonly ITaskHandler _taskHandler;

        public DownloadTaskFileOperation(IProjectOperationSpecification specification)
        {
            this.OperationSpecification = specification;
            _bcmConverter = new BcmConverter();
            _aggregator = GlobalServices.Context.GetService<IEventAggregator>();
            _logger = LoggerFactory.GetLogger(typeof(DownloadTaskFileOperation).Name);
            _downloadTaskFileOperationNotifier = new DownloadTaskFileOperationNotifier(_aggregator);
            _filesHandler = new FilesHandler(_logger, _downloadTaskFileOperationNotifier, _bcmConverter, new FileWrapper());
            // Both handlers share one logger and one notifier, so their notifications go through
            // the same event aggregator.
            _taskHandler = new TaskHandler(_logger, _downloadTaskFileOperationNotifier);
        }

        /// <summary>
        /// Constructor overloaded with file and task handler.
        /// </summary>
        /// <param name="filesHandler">a files handler object</param>
        /// <param name="taskHandler">a task handler object</param>
        public DownloadTaskFileOperation(IFilesHandler filesHandler, ITaskHandler taskHandler)
        {
            // This overload sets only the two handlers. OperationSpecification, the logger and the
            // aggregator are left unset.
            _filesHandler = filesHandler;
            _taskHandler = taskHandler;
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public bool IsAllowed(IProject project, string operationId)
        {
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) && OperationSpecification.IsSatisfiedBy(project);
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            throw new NotSupportedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            try
            {
                // The flag is set before the arguments are read, so the finally block clears it
                // even when reading them fails.
                project.IsTaskHandleAndFileDownloadInProgress = true;
                var languageCloudService = args[0] as ILanguageCloudService;
                var bffService = args[1] as IStudioBFFService;
                var filesViewService = args[2] as IFilesViewService;
                var tasksToDeleteMappingFiles = args[3] as IManualTask[];
                var tasksAccepted = args[4] as IManualTask[];
                var tasksReceived = args[5] as IManualTask[];
                // The arguments are expected at fixed indices 0 to 8. This line is an unboxing
                // cast, so a missing or wrongly typed value throws here, while the 'as' casts just
                // give null.
                var taskAction = (TaskAction)args[6];
                var activeTranslatableFiles = args[7] as ITranslatableFile[];
                var filesMetadataSettingsManager = args[8] as IFilesMetadataSettingsManager;

                var taskToDownloadFiles = await _taskHandler.HandleTaskStatusesAsync(bffService, tasksToDeleteMappingFiles, tasksAccepted, taskAction, filesViewService, activeTranslatableFiles).ConfigureAwait(false);
                // The second tuple item is passed before the first, following the parameter order
                // of GetTasksForDownload.
                var tasksForDownload = _taskHandler.GetTasksForDownload(taskToDownloadFiles.Item2.ToArray(), taskToDownloadFiles.Item1.ToArray(), tasksReceived);

                // When no task qualifies, the download step is skipped entirely.
                if (tasksForDownload.Any())
                {
                    await _filesHandler.DownloadFilesAsync(languageCloudService, bffService, filesViewService, tasksForDownload, project, filesMetadataSettingsManager).ConfigureAwait(false);
                }

            }
            catch (Exception ex)
            {
                // The error is logged but not rethrown, so callers still receive a true result.
                _logger.Error(ex);
            }
            finally
            {
                project.IsTaskHandleAndFileDownloadInProgress = false;
            }
            return new SimpleBooleanProjectOperationResult(true);
        }

        public override bool Equals(object obj)
        {
            // Any two instances count as equal, whatever their specification or handlers. This
            // matches the constant hash code below.
            return obj is DownloadTaskFileOperation;
        }

        public override int GetHashCode()
        {
            return 77467184;
        }

    }
}
