using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.Desktop.IntegrationApi.Notifications.Events
{
    /// <summary>
    ///     This event is used to add a notification group to the studio.
    /// </summary>
    public class AddStudioGroupNotificationEvent
    {
        /// <summary>
        /// The group is stored as given, and the property cannot be replaced after construction.
        /// </summary>
        public AddStudioGroupNotificationEvent(IStudioGroupNotification notificationGroup)
        {
            NotificationGroup = notificationGroup;
        }

        public IStudioGroupNotification NotificationGroup { get; private set; }
    }
}
