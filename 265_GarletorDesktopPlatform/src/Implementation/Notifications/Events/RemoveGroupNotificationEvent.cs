namespace Garletor.Desktop.Platform.Implementation.Notifications.Events
{
	/// <summary>
	/// Removes the group with the given key and all its notifications.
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
