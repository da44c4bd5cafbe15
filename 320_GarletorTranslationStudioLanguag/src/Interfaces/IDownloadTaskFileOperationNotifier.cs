/*
 * Shows notifications for downloading task files: in progress, success, unauthorized, cloud error
 * and failure, with separate calls for merged files. Each call carries the project id, and most
 * carry a task id.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IDownloadTaskFileOperationNotifier
    {
        void ShowDownloadInProgressNotification(string fileName, Guid taskId, string targetLanguage, string taskName, Guid projectId);

        /// <summary>
        /// Two error overloads exist: one for the project only, one naming the file, task and
        /// language; both record whether acceptance was tried.
        /// </summary>
        void ShowErrorNotification(bool triedToAccept, Guid projectId);

        void ShowErrorNotification(string fileName, bool triedToAccept, Guid taskId, string language, Guid projectId);

        void ShowSuccesfulDownloadNotification(string fileName, Guid taskId, string targetLanguage, string translatableFileId, Guid projectId, string taskName);

        void ShowUnauthorizedNotification(string fileName, Guid taskId, string language, Guid projectId);

        /// <summary>
        /// The merged-file variants omit per-file names; the success call receives the translatable
        /// files to open.
        /// </summary>
        void ShowDownloadInProgressNotificationMergedFile(Guid taskId, Guid projectId);

        void ShowSuccesfulDownloadNotificationMergedFile(Guid taskId, ITranslatableFile[] filesToOpen, Guid projectId);

        void ShowCloudErrorNotification(Guid taskId, Guid projectId, LanguageCloudExceptionMessage message);

        void ShowDownloadFailedNotificationWithDetails(string fileName, Guid taskId, string language, Guid projectId, string errorMessage);
    }
}
