using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Model;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Events
{
    /// <summary>
    /// Asks the notifications service to show a group, in place of any group with the same key.
    /// </summary>
    public class AddGroupNotificationEvent
    {
        public AddGroupNotificationEvent(GroupNotification group)
        {
            Group = group;
        }

        public GroupNotification Group { get; }
    }
}
