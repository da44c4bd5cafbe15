using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.Desktop.IntegrationApi.Notifications.Events
{
    /// <summary>
    ///     Event which adds a studio notification to a group and creates the group if it doesn't exist
    /// </summary>
    public class AddStudioNotificationOrCreateGroupEvent
    {
        /// <summary>
        ///     Event which adds a studio notification to a group and creates the group if it doesn't exist
        /// </summary>
        /// <param name="groupNotificationKey">Key of the notification group</param>
        /// <param name="notification">Studio notification to add to the group</param>
        /// <param name="newGroupTitle"> Title of the new group in case it doesn't exist</param>

        public AddStudioNotificationOrCreateGroupEvent(string groupNotificationKey, IStudioNotification notification, string newGroupTitle)
        {
            // All three values are stored as given without checks. NewGroupTitle is not needed
            // when the group already exists.
            NewGroupTitle = newGroupTitle;
            GroupNotificationKey = groupNotificationKey;
            Notification = notification;
        }

        /// <summary>
        /// These properties have public setters, so a subscriber can change the event's contents
        /// after it is raised.
        /// </summary>
        public string NewGroupTitle { get; set; }
        public IStudioNotification Notification { get; set; }
        public string GroupNotificationKey { get; set; }
    }
}
