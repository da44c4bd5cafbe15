namespace Garletor.Desktop.IntegrationApi.Notifications.Events
{
    /// <summary>
    ///     This event is used to remove a notification group from the studio
    /// </summary>
    public class RemoveStudioGroupNotificationEvent
    {
        /// <summary>
        /// The key is stored as given, and the event cannot be changed after construction.
        /// </summary>
        public RemoveStudioGroupNotificationEvent(string groupKey)
        {
            GroupKey = groupKey;
        }

        public string GroupKey { get; private set; }
    }
}
