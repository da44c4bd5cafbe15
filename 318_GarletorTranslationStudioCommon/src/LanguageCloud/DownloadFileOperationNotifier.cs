/*
 * Reports a download that failed because of an over-long Windows path, as a dismissible
 * notification in the language-cloud task group. The notification carries an action that opens the
 * project's settings. That action is built with the project management service of the studio
 * window that is active when the notification is made. Each notification is published in three
 * steps: remove, add, then show the notifications view.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.LanguageCloud
{
    public class DownloadFileOperationNotifier : IDownloadFileOperationNotifier
    {
        private const string LanguageCloudGroup_NotificationGroupKey = "LCTaskNotificationGroup";
        private readonly IEventAggregator _aggregator;

        public DownloadFileOperationNotifier(IEventAggregator aggregator)
        {
            _aggregator = aggregator;
        }

        /// <summary>
        /// The caller chooses notificationId; it serves as the notification's id and is also given
        /// to the clear and open-settings actions, so all three refer to the same entry.
        /// </summary>
        public void ShowWindowsExceedsMaxPathLengthNotification(IProject project, Guid notificationId, string fileName)
        {
            var notification = new Notifications
            {
                Id = notificationId,
                Title = string.Format(
                    StringResources.DownloadFileFailedWindowsExceedsMaxPathLengthNotificationTitle, fileName),
                AlwaysVisibleDetails =
                {
                    StringResources.DownloadFileFailedWindowsExceedsMaxPathLengthNotificationDescription
                },
                AllowsUserToDismiss = true,
                ClearNotificationAction = new ClearNotificationAction(LanguageCloudGroup_NotificationGroupKey,
                    notificationId),
                IsActionVisible = true,
                Action = new OpenProjectSettingsCommand(LanguageCloudGroup_NotificationGroupKey, notificationId,
                    _aggregator,
                    StringResources.ChangeProjectLocationDescription, project,
                    StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IProjectManagementService>())
            };
            AddNotification(notification);
        }

        /// <summary>
        /// Removing by id before adding means a repeated notification with the same id replaces the
        /// earlier one instead of duplicating it.
        /// </summary>
        private void AddNotification(Notifications newNotification)
        {
            // Clear, Queue and show to UI
            _aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(
                LanguageCloudGroup_NotificationGroupKey,
                newNotification.Id));

            _aggregator.Publish(new AddNotificationOrCreateGroupEvent(
                LanguageCloudGroup_NotificationGroupKey,
                newNotification,
                StringResources.TaskHandlerNotificationGroup_Title));

            _aggregator.Publish(new ShowNotificationsViewEvent(true, true));
        }
    }
}
