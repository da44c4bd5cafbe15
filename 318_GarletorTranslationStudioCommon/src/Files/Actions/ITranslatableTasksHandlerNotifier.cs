/*
 * Shows notifications about translatable tasks: a file preview in progress, multi-user tasks, a
 * completed task and unavailable tasks.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.Files.Actions
{
    public interface ITranslatableTasksHandlerNotifier
    {
        /// <summary>
        /// Every method takes an owner ID, a notification ID, a title and detail lines; the
        /// multi-user and unavailable variants also take file names.
        /// </summary>
        void ShowFilePreviewInProgressNotification(Guid ownerID, Guid notificationID, string title, List<string> details);

        void ShowMultiUserTasksNotification(Guid ownerID, Guid notificationID, string title, List<string> details, List<string> fileNames);

        void ShowTaskCompletedNotification(Guid ownerID, Guid notificationID, string title, List<string> details);

        void ShowUnavailableTasksNotification(Guid ownerID, Guid notificationID, string title, List<string> details, List<string> fileNames);
    }
}
