/*
 * Uploads a file's BCM document and its confirmation statistics to the cloud for one task, then
 * stores the metadata the service returns. Each attempt fetches the latest file metadata through
 * the metadata handler and computes statistics by running a project operation on the translatable
 * file. It sends both with the local version, and a concurrency conflict reported by the service
 * leads to another attempt after a delay. Any failure that escapes is logged, shown as a
 * notification in the task group with a link to its details, and rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Bcm;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingTypes;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Notifications;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;

namespace Garletor.TranslationStudio.LanguageCloud.Synchronization
{
    public class UploadBcmFileHandler: IUploadBcmFileHandler
    {
        /// <summary>
        /// The origin stamped on the current metadata that every upload sends.
        /// </summary>
        private const string MetadataOrigin = "MideLix";
        private const string BcmUpdateConcurrencyError = "BCM_UPDATE_CONCURRENCY_ERROR";
        /// <summary>
        /// The default wait in milliseconds between attempts after a conflict; callers can pass
        /// another value through delayRetry.
        /// </summary>
        private const int DelayRetry = 300;

        private readonly IBcmMetadataHandler _bcmMetadataHandler;
        private readonly IStudioBFFService _studioBFFService;
        private readonly ILogger _log;
        private readonly INotificationShower _notificationShower;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public UploadBcmFileHandler(IBcmMetadataHandler bcmMetadataHandler, 
            IStudioBFFService studioBFFService, 
            ILogger logger,
            INotificationShower notificationShower,
            IEventAggregator eventAggregator, 
            IMessageService messageService, 
            IExceptionHandlingService exceptionHandlingService)
        {
            _bcmMetadataHandler = bcmMetadataHandler;
            _studioBFFService = studioBFFService;
            _log = logger;
            _notificationShower = notificationShower;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
        }

        public async Task UploadDocumentToBcmService(Guid projectId, string taskId, Guid fileId, Document bcmDocument,
            FileMetadataItem fileMetadataItem, string localFilePath, ITranslatableFile translatableFile, int delayRetry = DelayRetry)
        {
            try
            {
                // The counter is decremented at the start of each attempt: 2→1, then 1→0, then
                // 0→-1. A conflict on the first or second attempt leaves it at 1 or 0, so the loop
                // goes again; on the third attempt it is -1, so the conflict is rethrown. That
                // makes at most three attempts and two delays.
                int concurrencyErrorNoOfRetries = 2;
                bool hasConcurrencyException = false;
                do
                {
                    try
                    {
                        hasConcurrencyException = false;
                        concurrencyErrorNoOfRetries--;
                        // The metadata is fetched again on every attempt, so a retry after a
                        // conflict sends whatever is latest at that moment.
                        var latestMetadata = await _bcmMetadataHandler.GetLatestFileMetadataAsync(projectId, fileId, fileMetadataItem);
                        // The statistics operation runs synchronously through .Result. Only the
                        // first entry of the returned list is read, and a single file is passed
                        // in.
                        var stats = translatableFile.Project.ExecuteOperation("ParseForCloudConfirmationStatisticsOperation", new object[] { new List<ITranslatableFile> { translatableFile } }).Result as List<IStatisticsData>;
                        var confirmationStats = ConfirmationStatisticsConverter.ConvertFrom(stats[0].TotalConfirmationStatistics, stats[0].DocumentStatisticsData);

                        // Sends the local version from fileMetadataItem as current metadata,
                        // together with the freshly fetched latest metadata, the BCM document and
                        // the confirmation statistics.
                        DocumentMetadataModel result = await _studioBFFService.UploadBcmAndStatisticsAsync(
                            projectId.ToString(),
                            taskId,
                            fileId.ToString(),
                            new BcmMetaData()
                            {
                                CurrentMetadata = new BcmDocumentMetadataBase()
                                {
                                    Origin = MetadataOrigin,
                                    Version = fileMetadataItem.Version
                                },
                                LatestMetadata = latestMetadata
                            },
                            bcmDocument,
                            confirmationStats).ConfigureAwait(false);
                        // Reached only after a successful upload. The returned model is stored for
                        // the file and its local path, and the flag stays false, which ends the
                        // loop.
                        _bcmMetadataHandler.SetFileMetadata(fileId ,result, localFilePath, fileMetadataItem);
                    }
                    catch (ApiErrorException aee)
                    {
                        // Other error codes, or a conflict on the last attempt, are rethrown so
                        // the outer handler reports them.
                        if (aee.ApiError.ErrorCode == BcmUpdateConcurrencyError && concurrencyErrorNoOfRetries >= 0)
                        {
                            // Setting the flag makes the loop condition run another attempt after
                            // the delay; each conflict is logged even if a later attempt succeeds.
                            hasConcurrencyException = true;
                            _log.LogError(aee, aee.Message);
                            await Task.Delay(delayRetry);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }while(hasConcurrencyException && concurrencyErrorNoOfRetries >= 0);
                
            }
            catch (Exception ex)
            {
                // Reached alike by other API errors, by a conflict past the last attempt, and by
                // failures in the metadata or statistics steps.
                _log.LogError(ex, ex.Message);
                var showOperationFailedCommand = new ShowOperationFailedDetailsWithMessageCommand(ex,
                    "LCTaskNotificationGroup", projectId, _eventAggregator, _messageService,
                    _exceptionHandlingService, ProjectApi.MessageLevel.Error);

                // The notification is owned by the project and shown in LCTaskNotificationGroup.
                // It always lists the failure text and the file's current name, with a link action
                // running showOperationFailedCommand and an action that clears the group.
                _notificationShower.Create(StringResources.UploadFiles_Failed_NotificationTitle, projectId).WithOwner(projectId)
                    .WithAlwaysVisibleDetails(new List<string>()
                    {
                        StringResources.UploadFiles_Failed_NotificationDetails,
                        translatableFile.CurrentFilename
                    })
                    .WithLinkAction(showOperationFailedCommand)
                    .WithClearAction("LCTaskNotificationGroup")
                    .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
                // The callers act on the failure: a task whose file did not reach the cloud is not completed.
                throw;
            }
        }
    }
}
