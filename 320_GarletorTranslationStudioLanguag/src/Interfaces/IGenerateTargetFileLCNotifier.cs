/*
 * Shows notifications for generating target files, in parallel project-level and file-level sets:
 * started, in progress, completed and failed. Completed calls take the output path, failed calls
 * the exception.
 */
using System;
namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IGenerateTargetFileLCNotifier
    {
        void ShowProjectStartedNotification(Guid notificationId, string projectName, Guid projectId);

        void ShowProjectInProgressNotification(Guid notificationId, string projectName, Guid projectId);

        void ShowProjectCompletedNotification(Guid notificationId, string projectName, string path, Guid projectId);

        void ShowProjectFailedNotification(Guid notificationId, string projectName, Guid projectId, Exception exception);

        void ShowFileStartedNotification(Guid notificationId, string fileName, Guid projectId);

        void ShowFileInProgressNotification(Guid notificationId, string fileName, Guid projectId);

        void ShowFileCompletedNotification(Guid notificationId, string fileName, string path, Guid projectId);

        void ShowFileFailedNotification(Guid notificationId, string projectName, string fileName, Guid projectId, Exception exception);

        /// <summary>
        /// Removes the notifications shown under the given notification id.
        /// </summary>
        void ClearNotifications(Guid notificationId);

        /// <summary>
        /// The unauthorized notice exists only at project level and takes no project id.
        /// </summary>
        void ShowProjectUnauthorizedNotification(Guid notificationId, string projectName);
    }
}
