/*
 * Shows notifications for target-file generation at project level and at file level. Each call is
 * keyed by a Guid, so later in-progress, completed or failed calls and ClearNotifications can
 * refer to the same notification. Completed calls carry the output path, and failed calls carry
 * the exception.
 */
using System;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
    public interface IGenerateTargetFileLCNotifier
    {
        void ShowProjectStartedNotification(Guid notificationId, string projectName);

        void ShowProjectInProgressNotification(Guid notificationId, string projectName);

        void ShowProjectCompletedNotification(Guid notificationId, string projectName, string path);

        void ShowProjectFailedNotification(Guid notificationId, string projectName, Exception exception);

        void ShowFileStartedNotification(Guid notificationId, string fileName);

        void ShowFileInProgressNotification(Guid notificationId, string fileName);

        void ShowFileCompletedNotification(Guid notificationId, string fileName, string path);

        void ShowFileFailedNotification(Guid notificationId, string projectName, string fileName, Exception exception);

        void ClearNotifications(Guid notificationId);

        void ShowProjectUnauthorizedNotification(Guid notificationId, string projectName);
    }
}
