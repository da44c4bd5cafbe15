/*
 * Downloads the source file behind a single manual task and reports the outcome as a boolean
 * result. Callers must use ExecuteAsync, passing the BFF service at args[0] and the task id string
 * at args[1]. The task's first file is matched by Guid against the project's files, then handed to
 * a FilesHandler that is built in the constructor around a BcmConverter and an event-aggregator
 * notifier. Any exception is logged and yields a false result, and an error dialog is shown only
 * when the exception is recognised as a cloud error.
 */
namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    using Garletor.ApiClientSdk.StudioBFF;
    using Garletor.BestMatchService.Common;
    using Garletor.Desktop.Logger;
    using Garletor.Desktop.Platform.Implementation;
    using Garletor.Desktop.Platform.Services;
    using Garletor.ProjectApi;
    using Garletor.ProjectApi.Implementation.ProjectOperationResults;
    using Garletor.TranslationStudio.LanguageCloud;
    using Garletor.TranslationStudio.LanguageCloud.Notifications;
    using Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers;
    using Garletor.TranslationStudio.LanguageCloud.Synchronization;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    public class DownloadBcmSourceFileOperation : IProjectOperation
    {
        /// <summary>
        /// IsAllowed compares this identifier case-insensitively, so any casing of the same text
        /// matches.
        /// </summary>
        private const string OperationId = "DownloadBcmSourceFileOperation";

        private IEventAggregator _aggregator;
        private IMessageService _messageService;
        private readonly ILog _logger;
        private readonly BcmConverter _bcmConverter;
        private readonly IDownloadTaskFileOperationNotifier _downloadTaskFileOperationNotifier;
        private readonly IFilesHandler _filesHandler;

        public DownloadBcmSourceFileOperation(IProjectOperationSpecification specification)
        {
            OperationSpecification = specification;
            _bcmConverter = new BcmConverter();
            _aggregator = GlobalServices.Context.GetService<IEventAggregator>();
            _messageService = GlobalServices.MessageService;
            _logger = LoggerFactory.GetLogger(typeof(DownloadTaskFileOperation).Name);
            _downloadTaskFileOperationNotifier = new DownloadTaskFileOperationNotifier(_aggregator);
            // FilesHandler performs the actual download, using the converter and the notifier
            // created just above.
            _filesHandler = new FilesHandler(_logger, _downloadTaskFileOperationNotifier, _bcmConverter, new FileWrapper());
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Only asynchronous execution is supported, so every call here throws.
            throw new NotSupportedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            try
            {
                // The 'as' casts give null instead of throwing when an argument has the wrong
                // type.
                var studioBffService = args[0] as IStudioBFFService;
                var taskId = args[1] as string;
                // The task is found by comparing the string form of its Id with the given id. If
                // no task matches, or the task has no files, the lookup below throws and the catch
                // returns a failed result.
                var projectTask = project.ManualTasks.FirstOrDefault(task => task.Id.ToString() == taskId);

                // Only the task's first file is used, and its Guid is matched against every file
                // in the project.
                var bcmSourceFile = project.GetAllProjectFiles()
                    .FirstOrDefault(file => file.Guid == projectTask.Files.FirstOrDefault().ProjectFile.Guid);

                await _filesHandler.DownloadBcmSourceFileAsync(studioBffService, bcmSourceFile).ConfigureAwait(false);

            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                var cloudExceptionParser = new CloudExceptionParser(_logger);
                // A null from GetError means the exception was not recognised as a cloud error, so
                // it is only logged and no dialog is shown.
                var cloudError = cloudExceptionParser.GetError(ex);

                if (cloudError != null)
                {
                    _messageService.ShowError(StringResources.DownloadSourceFileError);
                }

                return new SimpleBooleanProjectOperationResult(false);
            }

            return new SimpleBooleanProjectOperationResult(true);
        }

        public bool IsAllowed(IProject project, string operationId)
        {
            // The operation is allowed only when the id matches and the specification accepts the
            // project.
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase) && OperationSpecification.IsSatisfiedBy(project);
        }

        public override int GetHashCode()
        {
            return 18570291;
        }
    }
}
