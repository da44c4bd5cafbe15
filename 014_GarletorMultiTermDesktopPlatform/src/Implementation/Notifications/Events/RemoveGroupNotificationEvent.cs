namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Events
{
    /// <summary>
    /// Asks the notifications service to drop the group with this key.
    /// </summary>
    public class RemoveGroupNotificationEvent
    {
        public RemoveGroupNotificationEvent(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
