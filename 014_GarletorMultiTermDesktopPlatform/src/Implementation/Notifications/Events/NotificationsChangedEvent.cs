namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Events
{
    /// <summary>
    /// Published by the notifications service whenever its notifications change.
    /// </summary>
    public class NotificationsChangedEvent
    {
    }
}
