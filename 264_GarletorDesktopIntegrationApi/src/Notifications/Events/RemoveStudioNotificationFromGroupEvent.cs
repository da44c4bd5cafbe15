using System;

namespace Garletor.Desktop.IntegrationApi.Notifications.Events
{
    /// <summary>
    ///     This event is used to remove a notification from a group
    /// </summary>
    public class RemoveStudioNotificationFromGroupEvent
    {
        /// <summary>
        ///     Key of the notification group
        /// </summary>
        public string NotificationGroupKey { get; }

        /// <summary>
        ///     Unique identifier of the notification to be removed
        /// </summary>
        public Guid NotificationGuid { get; }

        /// <summary>
        ///     This event is used to remove a notification from a group
        /// </summary>
        /// <param name="notificationGroupKey">Key of the notification group</param>
        /// <param name="notificationGuid">Unique identifier of the notification to be removed</param>
        public RemoveStudioNotificationFromGroupEvent(string notificationGroupKey, Guid notificationGuid)
        {
            // Both values are get-only, so the event cannot change after it is raised. The Guid
            // must match the one the notification was added with, or nothing in the group matches
            // it.
            NotificationGroupKey = notificationGroupKey;
            NotificationGuid = notificationGuid;
        }
    }
}
