/*
 * Shows the notifications for downloading, accepting and rejecting Language Cloud task files, all
 * in the task notification group with the project id as owner. Most methods use the task id as the
 * notification id, so a later call for the same task passes the same id as an earlier one.
 * Successful downloads add an action that opens the downloaded file, or a set of merged files, in
 * the editor through the translatable file opener. The progress and failure notifications carry
 * only text and a clear action, and the event aggregator is used only by the open commands.
 */
using System;
using System.Collections.Generic;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.LanguageCloud.Commands;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    public class DownloadTaskFileOperationNotifier : IDownloadTaskFileOperationNotifier
    {
        #region Fields
        private readonly IEventAggregator _aggregator;
        /// <summary>
        /// Handed to the open-in-editor commands; the notifier never calls it itself.
        /// </summary>
        private readonly ITranslatableFileOpener _translatableFileOpener;
        private readonly INotificationShower _notificationShower;
        #endregion

        #region Constructors
        public DownloadTaskFileOperationNotifier(IEventAggregator aggregator, ITranslatableFileOpener translatableFileOpener, INotificationShower notificationShower)
        {
            _aggregator = aggregator;
            _translatableFileOpener = translatableFileOpener;
            _notificationShower = notificationShower;
        }
        #endregion

        #region Notifier Implementation
        /// <summary>
        /// translatableFileId must be a GUID string; Guid.Parse throws FormatException otherwise,
        /// before anything is shown.
        /// </summary>
        public void ShowSuccesfulDownloadNotification(string fileName, Guid taskId, string targetLanguage, string translatableFileId, Guid projectId, string taskName)
        {
            // The command is built with the same group key and task id as the notification, along
            // with the button text and the parsed file id.
            var openFileCommand = new OpenFileInEditorCommand("LCTaskNotificationGroup", taskId, _aggregator, projectId,
                StringResources.LCFIleNotificationButtonText, Guid.Parse(translatableFileId), _translatableFileOpener);

            // The title is formatted with the file name and then the target language, and the
            // details with the task name.
            _notificationShower.Create(string.Format(StringResources.LCNotification_SuccessfulFileDownloadTitle, fileName, targetLanguage), taskId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { string.Format(StringResources.LCNotification_SuccessfulFileDownloadDescription, taskName) })
                .WithAction(openFileCommand)
                .WithClearAction("LCTaskNotificationGroup")
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        /// <summary>
        /// Uses the same title arguments as the success notification but adds no action, so nothing
        /// can be opened while the download runs.
        /// </summary>
        public void ShowDownloadInProgressNotification(string fileName, Guid taskId, string targetLanguage, string taskName, Guid projectId)
        {
            _notificationShower.Create(string.Format(StringResources.LCNotification_DownloadInProgressTitle, fileName, targetLanguage), taskId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { string.Format(StringResources.LCNotification_DownloadInProgressDescription, taskName) })
                .WithClearAction("LCTaskNotificationGroup")
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        /// <summary>
        /// triedToAccept picks the wording: true gives the accept-failed title and false the
        /// reject-failed title, each formatted with the file name and language.
        /// </summary>
        public void ShowErrorNotification(string fileName, bool triedToAccept, Guid taskId, string language, Guid projectId)
        {
            var message = triedToAccept ? string.Format(StringResources.LCNotification_AcceptFailed, fileName, language) : string.Format(StringResources.LCNotification_RejectFailed, fileName, language);
            _notificationShower.Create(message, taskId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.LCNotification_RequestFailedMessage })
                .WithClearAction("LCTaskNotificationGroup")
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        /// <summary>
        /// Overload for failures not tied to one task. A new Guid is used as the notification id,
        /// so each call adds a separate notification, and the caller holds no id with which to
        /// address it later.
        /// </summary>
        public void ShowErrorNotification(bool triedToAccept, Guid projectId)
        {
            var taskId = Guid.NewGuid();
            var message = triedToAccept ? StringResources.LCNotification_ErrorAcceptingTasks : StringResources.LCNotification_ErrorRejectingTasks;
            _notificationShower.Create(message, taskId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.LCNotification_RequestFailedMessage })
                .WithClearAction("LCTaskNotificationGroup")
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        /// <summary>
        /// Only a null errorMessage falls back to the default description; an empty string is shown
        /// as an empty detail line.
        /// </summary>
        public void ShowDownloadFailedNotificationWithDetails(string fileName, Guid taskId, string language, Guid projectId, string errorMessage)
        {
            _notificationShower.Create(string.Format(StringResources.LCNotification_DownloadFailed, fileName, language), taskId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { errorMessage ?? StringResources.LCNotification_DownloadFailedDescription })
                .WithClearAction("LCTaskNotificationGroup")
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        /// <summary>
        /// The title uses the accept-failed format, with the unauthorized message as the detail.
        /// </summary>
        public void ShowUnauthorizedNotification(string fileName, Guid taskId, string language, Guid projectId)
        {
            _notificationShower.Create(string.Format(StringResources.LCNotification_AcceptFailed, fileName, language), taskId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.LCNotification_UnauthorizedMessage })
               .WithClearAction("LCTaskNotificationGroup")
               .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        /// <summary>
        /// Merged-file variant: the title and details are fixed texts with no file name or
        /// language.
        /// </summary>
        public void ShowDownloadInProgressNotificationMergedFile(Guid taskId, Guid projectId)
        {
            _notificationShower.Create(StringResources.LCNotification_DownloadFilesInProgressTitle, taskId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.LCNotification_DownloadFilesInProgressDescription })
                .WithClearAction("LCTaskNotificationGroup")
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        /// <summary>
        /// All files in filesToOpen go to a single command behind one button, rather than one
        /// command per file.
        /// </summary>
        public void ShowSuccesfulDownloadNotificationMergedFile(Guid taskId, Garletor.ProjectApi.ITranslatableFile[] filesToOpen, Guid projectId)
        {
            var openFileCommand = new OpenMergedFilesInEditorCommand("LCTaskNotificationGroup", taskId, _aggregator,
                StringResources.LCFilesNotificationButtonText, filesToOpen, _translatableFileOpener);

            _notificationShower.Create(StringResources.LCNotification_SuccessfulFilesDownloadTitle, taskId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.LCNotification_SuccessfulFilesDownloadDescription })
                .WithAction(openFileCommand)
                .WithClearAction("LCTaskNotificationGroup")
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }

        /// <summary>
        /// message must not be null, since its Title and Message are read directly.
        /// </summary>
        public void ShowCloudErrorNotification(Guid taskId, Guid projectId, LanguageCloudExceptionMessage message)
        {
            _notificationShower.Create(message.Title, taskId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { message.Message })
                .WithClearAction("LCTaskNotificationGroup")
                .Show("LCTaskNotificationGroup", StringResources.TaskHandlerNotificationGroup_Title);
        }
        #endregion
    }
}
