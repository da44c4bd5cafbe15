using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.Desktop.IntegrationApi.Notifications.Events
{
    /// <summary>
    /// Event which allows to add a new notification to an existing notification group
    /// </summary>
    public class AddStudioNotificationToGroupEvent
    {
        /// <summary>
        /// Event which allows to add a new notification to an existing notification group
        /// </summary>
        /// <param name="groupKey"> Key of the notification group </param>
        /// <param name="notification"> Notification to be added to the group </param>
        public AddStudioNotificationToGroupEvent(string groupKey, IStudioNotification notification)
        {
            // The key and the notification are stored without checks. The group with this key must
            // already exist; to create a missing one, raise
            // AddStudioNotificationOrCreateGroupEvent.
            GroupKey = groupKey;
            Notification = notification;
        }

        /// <summary>
        /// Key of the notification group
        /// </summary>
        public string GroupKey { get; private set; }

        public IStudioNotification Notification { get; private set; }
    }
}
