/*
 * Builds and shows the notifications for downloading a Language Cloud project: started, completed,
 * task generation in progress, cloud errors, per-task errors and lost connection. Every
 * notification goes to the same download group with the project id as owner, and each method ends
 * its builder chain with Show. Where a button or link is needed, a command is built first with the
 * same group key and notification id, so that it can refer back to the notification it sits on.
 * The event aggregator and URI helper are not used directly; they are only handed to those
 * commands.
 */
using System;
using System.Collections.Generic;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.Desktop.Platform.Implementation;
using Garletor.TranslationStudio.LanguageCloud.Common;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    public class DownloadProjectNotifier : IDownloadProjectNotifier
    {
        #region Fields
        /// <summary>
        /// Passed into the commands so they can publish their own events; the notifier itself
        /// publishes nothing.
        /// </summary>
        private readonly IEventAggregator _aggregator;
        private readonly ILanguageCloudUriHelper _languageCloudUriHelper;
        private readonly INotificationShower _notificationShower;
        #endregion

        #region Constructors
        public DownloadProjectNotifier(IEventAggregator aggregator, ILanguageCloudUriHelper languageCloudUriHelper, INotificationShower notificationShower)
        {
            _aggregator = aggregator;
            _languageCloudUriHelper = languageCloudUriHelper;
            _notificationShower = notificationShower;
        }
        #endregion

        #region Notifier Implementation
        /// <summary>
        /// The start notification carries no action and uses the internal clear action, rather than
        /// the clear action used by the completion and error notifications.
        /// </summary>
        public void ShowDownloadStartNotification(Guid notificationId, string projectName, Guid projectId)
        {
            _notificationShower.Create(string.Format(StringResources.DownloadProjectStartNotificationTitle, projectName), notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.DownloadProjectStartNotificationDescription })
                .WithInternalClearNotificationAction("DownloadProjectNotificationGroup")
                .Show("DownloadProjectNotificationGroup", StringResources.DownloadProjectNotificationGroupTitle);
        }

        public void ShowDownloadCompleteNotification(Guid notificationId, string projectName, Guid projectGuid)
        {
            // The command receives the group key and notification id of the notification it is
            // attached to, plus the project id; the final argument is passed as null.
            var beginWorkCommand = new BeginWorkCommand("DownloadProjectNotificationGroup",
                notificationId, _aggregator, projectGuid, null);

            _notificationShower.Create(string.Format(StringResources.DownloadProjectCompleteNotificationTitle, projectName), notificationId)
                .WithOwner(projectGuid)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.DownloadProjectCompleteNotificationDescription })
                .WithClearAction("DownloadProjectNotificationGroup")
                .WithAction(beginWorkCommand)
                .Show("DownloadProjectNotificationGroup", StringResources.DownloadProjectNotificationGroupTitle);
        }

        public void ShowGeneratingProjectTasksNotification(Guid notificationId, string projectName, Guid projectId)
        {
            // A link to the project in Language Cloud, built with the project name and the same
            // notification id that is shown below.
            var cmd = new OpenProjectInLanguageCloudCommand(projectName, notificationId,
                projectId, _aggregator, _languageCloudUriHelper);

            // The three description lines are shown together as the always-visible details.
            _notificationShower.Create(string.Format(StringResources.GeneratingProjectTasksNotificationTitle, projectName), notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.GeneratingProjectTasksNotificationDescriptionLine1, StringResources.GeneratingProjectTasksNotificationDescriptionLine2, StringResources.GeneratingProjectTasksNotificationDescriptionLine3 })
                .WithClearAction("DownloadProjectNotificationGroup")
                .WithLinkAction(cmd)
                .Show("DownloadProjectNotificationGroup", StringResources.DownloadProjectNotificationGroupTitle);
        }

        public void ShowCloudErrorNotification(Guid notificationId, Guid projectId, LanguageCloudExceptionMessage cloudMessage)
        {
            // The notification id and project id are passed in the tuple, as
            // ShowErrorTypeTasksNotifications passes the task id and project id; a cloudMessage of
            // null throws when its Title is read.
            var openProjectStagesCommand = new OpenProjectStagesInLanguageCloudCommand(("DownloadProjectNotificationGroup", notificationId, projectId), _aggregator, _languageCloudUriHelper, new ProcessStarter());
            _notificationShower.Create(cloudMessage.Title, notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { cloudMessage.Message })
                .WithClearAction("DownloadProjectNotificationGroup")
                .WithLinkAction(openProjectStagesCommand)
                .Show("DownloadProjectNotificationGroup", StringResources.DownloadProjectNotificationGroupTitle);
        }

        /// <summary>
        /// Shows one notification per qualifying task, using the task id as the notification id, so
        /// each error task gets its own entry in the group. Tasks that fail the filter are skipped
        /// without notice, and an empty task list shows nothing.
        /// </summary>
        public void ShowErrorTypeTasksNotifications(ProjectModelDownload project)
        {
            foreach (var task in project.Tasks)
            {
                // A task qualifies only if its type is exactly the lowercase string "error", it is
                // not cancelled, and it is assigned to the current user.
                if (task.Type != "error" ||
                    task.Status == FileTaskStatus.Cancelled ||
                    !task.IsAssignedToCurrentUser)
                {
                    continue;
                }

                // Guid.Parse throws FormatException on a malformed id, which ends the loop and
                // leaves later tasks without a notification; the same holds for project.Id below.
                var taskId = Guid.Parse(task.Id);
                var message = MapErrorTypeWithLanguageCloudMessage(task);
                // Error types the mapper does not know give an empty string, which is replaced by
                // a generic message naming the project.
                if (string.IsNullOrEmpty(message))
                {
                    message = string.Format(StringResources.ErrorTypeTaskUnknownErrorMessage, project.Name);
                }

                // The cast gives both branches of the conditional the common type
                // INotificationCommand.
                var linkAction = task.IsAssignedToCurrentUser
                    ? (INotificationCommand)new OpenTaskInLanguageCloudCommand("DownloadProjectNotificationGroup", taskId,
                        GUIDExtensions.ToId(taskId, 24),
                        _aggregator, _languageCloudUriHelper, new ProcessStarter())
                    : new OpenProjectStagesInLanguageCloudCommand(("DownloadProjectNotificationGroup", taskId, Guid.Parse(project.Id)), _aggregator, _languageCloudUriHelper, new ProcessStarter());

                _notificationShower.Create(StringResources.ErrorCommandTitle, taskId)
                    .WithOwner(Guid.Parse(project.Id))
                    .WithAlwaysVisibleDetails(new List<string>() { message })
                    .WithClearAction("DownloadProjectNotificationGroup")
                    .WithLinkAction(linkAction)
                    .Show("DownloadProjectNotificationGroup", StringResources.DownloadProjectNotificationGroupTitle);
            }
        }

        /// <summary>
        /// Turns a task's error detail into display text. For type "generate-target", the affected
        /// file name is formatted into the target-generation message; every other type, including a
        /// null type, returns an empty string. ErrorDetail is read without a null check, so a task
        /// that has none throws.
        /// </summary>
        private string MapErrorTypeWithLanguageCloudMessage(TaskDownloadModel task)
        {
            string message;
            var errorDetailDTO = task.ErrorDetail;
            var errorType = errorDetailDTO.ErrorType;
            switch (errorType)
            {
                case "generate-target":
                    message = string.Format(StringResources.ErrorTypeTaskTargetFileGenerationMessage, errorDetailDTO.FileAffected);
                    break;
                default:
                    message = string.Empty;
                    break;
            }

            return message;
        }

        /// <summary>
        /// Like the start notification, shows only text and the internal clear action, with the
        /// project name in the title.
        /// </summary>
        public void ShowNoConnectionToDownloadProjectNotification(Guid notificationId, string projectName, Guid projectId)
        {
            _notificationShower.Create(string.Format(StringResources.DownloadProjectFailedNoConnectionNotificationTitle, projectName), notificationId)
                .WithOwner(projectId)
                .WithAlwaysVisibleDetails(new List<string>() { StringResources.DownloadProjectFailedNoConnectionNotificationDescription })
                .WithInternalClearNotificationAction("DownloadProjectNotificationGroup")
                .Show("DownloadProjectNotificationGroup", StringResources.DownloadProjectNotificationGroupTitle);
        }
        #endregion
    }
}
