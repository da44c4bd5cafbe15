/*
 * Shows progress of a revert task on a file as notifications in one group, keyed by an id the
 * caller supplies. The started, completed and failed methods each build a notification with that
 * id and a clear action for the same key. Each then calls AddNotification, which publishes remove,
 * add and show events in that order. Because the same id is removed first, a later stage replaces
 * the earlier one for that task. ClearNotifications removes it without showing anything.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
    public class RevertTaskNotifier : IRevertTaskNotifier
    {
        private const string RevertTaskNotificationKey = @"RevertTaskNotificationGroup";
        private readonly IEventAggregator _aggregator;
        public RevertTaskNotifier(IEventAggregator aggregator)
        {
            _aggregator = aggregator;
        }

        /// <summary>
        /// AllowsUserToDismiss is not set here, unlike in the completed and failed notices, so this
        /// one keeps whatever the model's default is.
        /// </summary>
        public void ShowRevertTaskStartedNotification(Guid notificationId, string fileName)
        {
            var notification = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
            {
                Id = notificationId,
                Title = string.Format(StringResources.RevertTaskStartedNotificationTitle, fileName),

                AlwaysVisibleDetails =
                {
                    StringResources.RevertTaskStartedNotificationDescription
                }
            };
            // The clear action is set after construction but uses the same id and key as the
            // initializer form in the failed notice.
            notification.ClearNotificationAction = new ClearNotificationAction(RevertTaskNotificationKey, notification.Id);
            AddNotification(notification, notificationId);
        }

        public void ShowRevertTaskCompletedNotification(Guid notificationId, string fileName)
        {
            var notification = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
            {
                Id = notificationId,
                Title = string.Format(StringResources.RevertTaskCompletedNotificationTitle, fileName),

                AlwaysVisibleDetails =
                {
                    StringResources.RevertTaskCompletedNotificationDescription
                },

                AllowsUserToDismiss = true
            };
            notification.ClearNotificationAction = new ClearNotificationAction(RevertTaskNotificationKey, notification.Id);

            AddNotification(notification, notificationId);
        }

        /// <summary>
        /// The message of the given error is shown as the only detail. A null cloudError throws
        /// before anything is published.
        /// </summary>
        public void ShowRevertTaskFailedNotification(Guid notificationId, CloudError cloudError, string fileName)
        {
            var notification = new Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications
            {
                Id = notificationId,
                Title = string.Format(StringResources.RevertTaskFailedNotificationTitle, fileName),

                AlwaysVisibleDetails =
                {
                    cloudError.Message
                },
                AllowsUserToDismiss = true,
                ClearNotificationAction = new ClearNotificationAction(RevertTaskNotificationKey, notificationId)
            };

            AddNotification(notification, notificationId);
        }

        /// <summary>
        /// Publishes only the remove event. The notifications view is not asked to show, and an id
        /// with no notification is passed on unchanged.
        /// </summary>
        public void ClearNotifications(Guid notificationId)
        {
            _aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(RevertTaskNotificationKey, notificationId));
        }

        /// <summary>
        /// The remove must come before the add. Without it, the started, completed and failed
        /// notices for one id could appear side by side instead of replacing each other.
        /// </summary>
        private void AddNotification(Garletor.Desktop.Platform.Implementation.Notifications.Model.Notifications newNotification, Guid notificationId)
        {
            _aggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(RevertTaskNotificationKey, notificationId));
            _aggregator.Publish(new AddNotificationOrCreateGroupEvent(RevertTaskNotificationKey, newNotification, StringResources.RevertTaskNotificationGroupTitle));
            _aggregator.Publish(new ShowNotificationsViewEvent(true, true));
        }
    }
}
