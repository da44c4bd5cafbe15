/*
 * Uploads the current user's translated files for the open document back to the cloud service as
 * BCM documents. ExecuteAsync validates the three arguments and stores them in fields, then builds
 * the list of assigned tasks. It finds manual tasks that are not completed and whose first
 * translatable file matches a file of the document descriptor. It keeps only tasks the task
 * service reports as assigned to the current user. For each matching file it rebuilds a BCM
 * document from the local file, synchronizes its ids with the original BCM document and uploads
 * it, reporting per-file failures in a single notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaskStatus = Garletor.ProjectApi.TaskStatus;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Notifications;
using Garletor.TranslationStudio.LanguageCloud.Synchronization;
using ILanguageDirection = Garletor.ProjectApi.ILanguageDirection;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class UploadFileInLanguageCloudOperation : IProjectOperation
    {
        /// <summary>
        /// Compared case-insensitively in IsAllowed, so "uploadfileinlanguagecloud" is also
        /// accepted.
        /// </summary>
        private const string OperationId = "UploadFileInLanguageCloud";

        private readonly ILogger _log;
        private readonly IBcmConverter _bcmConverter;
        private readonly ISynchronizeBcmFilesHandler _synchronizeBcmFilesHandler;
        private readonly ITaskManagementService _taskManagementService;
        private readonly INotificationShower _notificationShower;

        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        /// <summary>
        /// These four fields are overwritten at the start of each ExecuteAsync call and read by the
        /// helper methods, so they always reflect the most recent call on this instance.
        /// </summary>
        private IUploadBcmFileHandler _uploadBcmFileHandler;
        private IProject _project;
        private IStudioBFFService _studioBFFService;
        private ITranslatableDocumentDescriptor _currentDocumentDescriptor;

        public UploadFileInLanguageCloudOperation(IProjectOperationSpecification specification,
            ILogger log,
            IBcmConverter bcmConverter,
            ISynchronizeBcmFilesHandler synchronizeBcmFilesHandler,
            ITaskManagementService taskManagementService,
            INotificationShower notificationShower,
            IEventAggregator eventAggregator,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService)
        {
            OperationSpecification = specification;
            _log = log;
            _bcmConverter = bcmConverter;
            _synchronizeBcmFilesHandler = synchronizeBcmFilesHandler;
            _taskManagementService = taskManagementService;
            _notificationShower = notificationShower;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
        }

        public IProjectOperationSpecification OperationSpecification { get; private set; }

        /// <summary>
        /// Both conditions must hold: the id must match and the specification must accept the
        /// project.
        /// </summary>
        public bool IsAllowed(IProject project, string operationId)
        {
            return OperationId.Equals(operationId, StringComparison.OrdinalIgnoreCase)
                   && OperationSpecification.IsSatisfiedBy(project);
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            // Only the asynchronous path is implemented; callers must use ExecuteAsync.
            throw new NotSupportedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            // Validation runs first, so the `as` casts in SetArguments cannot produce null.
            ValidateArguments(args);
            SetArguments(args);

            // Must be assigned before GetAssignedTasksAsync, because GetManualTaskIds reads the
            // project's manual tasks.
            _project = project;
            try
            {
                var assignedTasks = await GetAssignedTasksAsync();

                // With no assigned tasks nothing is uploaded and the operation still reports
                // success.
                if (assignedTasks.Any())
                {
                    var operationResult = await UploadFilesInLanguageCloudAsync(assignedTasks, project);
                    return new SimpleBooleanProjectOperationResult(operationResult);
                }

                return new SimpleBooleanProjectOperationResult(true);
            }
            catch (Exception ex)
            {
                // Reached for exceptions from the task lookup or from upload code outside the
                // per-file try block; per-file upload errors are handled inside
                // UploadFilesInLanguageCloudAsync.
                _log.LogError(ex, ex.Message);
                // The command is attached as the notification's link action so the user can open
                // the exception details.
                var failedAcceptTaskCommand = new ShowOperationFailedDetailsWithMessageCommand(ex,
                    "LCTaskNotificationGroup",
                    project.Guid,
                    _eventAggregator,
                    _messageService,
                    _exceptionHandlingService);

                _notificationShower.Create(StringResources.UploadFiles_Failed_NotificationTitle, project.Guid)
                                    .WithOwner(project.Guid)
                                    .WithAlwaysVisibleDetails(new List<string> { StringResources.UploadFiles_Failed_NotificationDetails })
                                    .WithLinkAction(failedAcceptTaskCommand)
                                    .WithClearAction("LCTaskNotificationGroup")
                                    .Show("LCTaskNotificationGroup",
                                          StringResources.TaskHandlerNotificationGroup_Title);

                return new SimpleBooleanProjectOperationResult(false);
            }
        }

        /// <summary>
        /// Each assigned task's local path is mapped back to the descriptor's translatable file
        /// with the first path match. Two tasks with the same path therefore yield the same file
        /// twice, and that file is processed twice.
        /// </summary>
        private async Task<bool> UploadFilesInLanguageCloudAsync(Dictionary<string, string> assignedTasks, IProject project)
        {
            var metadatas = project.Settings.GetSettingsGroup<LanguageCloudFilesSettings>().FilesMetadata;
            var translatableFiles = assignedTasks.Select(assignedTask =>
                _currentDocumentDescriptor.TranslatableFiles.FirstOrDefault(t => t.LocalFilePath == assignedTask.Value)).ToList();

            var failedFiles = new List<string>();
            foreach (var translatableFile in translatableFiles)
            {
                // Files are matched to stored metadata by Guid. Files without metadata or without
                // an original BCM path are skipped silently and do not count as failures.
                var metadata = metadatas.FirstOrDefault(m => m.Id.Equals(translatableFile.Guid));
                if (string.IsNullOrEmpty(metadata?.OriginalBcmDocumentPath))
                {
                    continue;
                }

                try
                {
                    var updatedDocument = GenerateBcmSyncIdsDocument(metadata.OriginalBcmDocumentPath, translatableFile.LocalFilePath,
                        translatableFile.LanguageDirection);
                    // A null synchronized document also skips the file without recording a
                    // failure.
                    if (updatedDocument == null)
                    {
                        continue;
                    }

                    // ConfigureAwait(false) means the loop and the notification below need not
                    // resume on the captured synchronization context.
                    await _uploadBcmFileHandler.UploadDocumentToBcmService(translatableFile.Project.Guid,
                        translatableFile.CurrentTaskFile.Task.Id.ToString(), translatableFile.Guid, updatedDocument,
                        metadata, translatableFile.LocalFilePath, translatableFile).ConfigureAwait(false);

                }
                catch (Exception ex)
                {
                    // The error is logged and the file name is recorded, and the remaining files
                    // are still processed.
                    _log.LogError(ex, ex.Message);
                    failedFiles.Add(translatableFile.CurrentFilename);
                    continue;
                }
            }

            if (failedFiles.Any())
            {
                // The generic details text is placed first, so two failures, for example "a.docx"
                // and "b.docx", produce three detail lines: the text, then both names.
                failedFiles.Insert(0,  StringResources.UploadFiles_Failed_NotificationDetails);
                _notificationShower.Create(StringResources.UploadFiles_Failed_NotificationTitle, project.Guid)
                    .WithOwner(project.Guid)
                    .WithAlwaysVisibleDetails(failedFiles)
                    .WithClearAction("LCTaskNotificationGroup")
                    .Show("LCTaskNotificationGroup",
                        StringResources.TaskHandlerNotificationGroup_Title);
            }

            // Returns true only when no file threw; skipped files do not affect the result.
            return !failedFiles.Any();
        }

        /// <summary>
        /// Builds a map from converted task id string to local file path, keeping only tasks the
        /// task service reports as assigned to the current user. Each task is checked with its own
        /// awaited call, one after another. Only the first Guid of each TaskId is converted. Add
        /// throws if two task ids convert to the same string.
        /// </summary>
        private async Task<Dictionary<string, string>> GetAssignedTasksAsync()
        {
            var manualTasksDictionary = GetManualTaskIds();
            var assignedTasks = new Dictionary<string, string>();
            if (manualTasksDictionary.Any())
            {
                foreach (var manualTaskId in manualTasksDictionary.Keys)
                {
                    var taskId = GuidToMongoIdConverter.ConvertToMongoId(manualTaskId.ToGuidArray().First());
                    if (await _taskManagementService.IsTaskAssignedToCurrentUser(taskId, _studioBFFService))
                    {
                        assignedTasks.Add(taskId, manualTasksDictionary[manualTaskId]);
                    }
                }
            }

            return assignedTasks;
        }

        /// <summary>
        /// For every translatable file of the descriptor, collects manual tasks that are not
        /// completed and whose first translatable file's project file Guid equals the file's Guid.
        /// A null ManualTasks collection yields no tasks. Add throws if the same task id is found
        /// for more than one file.
        /// </summary>
        private Dictionary<TaskId, string> GetManualTaskIds()
        {
            var manualTasksDictionary = new Dictionary<TaskId, string>();
            foreach (var tf in _currentDocumentDescriptor.TranslatableFiles)
            {
                var tasks = _project.ManualTasks != null ?
                    _project.ManualTasks.Where(manualTask =>
                        manualTask.TranslatableFiles != null &&
                    manualTask.TranslatableFiles.Any() &&
                    manualTask.TranslatableFiles.FirstOrDefault()?.ProjectFile != null &&
                    manualTask.TranslatableFiles.FirstOrDefault().ProjectFile.Guid.Equals(tf.Guid) &&
                     manualTask.Status != TaskStatus.Completed).Select(manualTask => manualTask) : new List<IManualTask>();

                foreach (var manualTask in tasks)
                {
                    manualTasksDictionary.Add(manualTask.Id, tf.LocalFilePath);
                }
            }

            return manualTasksDictionary;
        }

        /// <summary>
        /// The BCM converter combines the local file with the original BCM document, using the
        /// direction's source and target cultures. SynchronizeIds then aligns the ids of the result
        /// with the original document. A null result is treated by the caller as a file to skip.
        /// </summary>
        private Document GenerateBcmSyncIdsDocument(string originalBcmDocumentPath, string localFilePath, ILanguageDirection languageDirection)
        {
            var sdlxliffBcmDocument = _bcmConverter.UpdateBcmFromSdlxliff(localFilePath, originalBcmDocumentPath,
                (CultureCode)languageDirection.SourceLanguage.CultureInfo,
                (CultureCode)languageDirection.TargetLanguage.CultureInfo);
            return _synchronizeBcmFilesHandler.SynchronizeIds(originalBcmDocumentPath, sdlxliffBcmDocument);
        }

        /// <summary>
        /// Positional contract: service client, then document descriptor, then upload handler,
        /// matching the order checked in ValidateArguments.
        /// </summary>
        private void SetArguments(object[] args)
        {
            _studioBFFService = args[0] as IStudioBFFService;
            _currentDocumentDescriptor = args[1] as ITranslatableDocumentDescriptor;
            _uploadBcmFileHandler = args[2] as IUploadBcmFileHandler;
        }

        /// <summary>
        /// Rejects null, any count other than three, and wrong types. Argument positions are
        /// reported 1-based in the messages, so a bad descriptor is reported as argument 2.
        /// </summary>
        private void ValidateArguments(object[] args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(StringResources.OperationNoArgumentMessage);
            }

            if (args.Length != 3)
            {
                throw new ArgumentException(StringResources.WrongNumberOfArgumentsReceived);
            }

            if (!(args[0] is IStudioBFFService))
            {
                throw new ArgumentException(String.Format(StringResources.ProjectOperation_WrongArgumentType,
                    typeof(IStudioBFFService), 1));
            }

            if (!(args[1] is ITranslatableDocumentDescriptor))
            {
                throw new ArgumentException(String.Format(StringResources.ProjectOperation_WrongArgumentType,
                    typeof(ITranslatableDocumentDescriptor), 2));
            }

            if (!(args[2] is IUploadBcmFileHandler))
            {
                throw new ArgumentException(String.Format(StringResources.ProjectOperation_WrongArgumentType,
                    typeof(IUploadBcmFileHandler), 3));
            }
        }
    }
}
