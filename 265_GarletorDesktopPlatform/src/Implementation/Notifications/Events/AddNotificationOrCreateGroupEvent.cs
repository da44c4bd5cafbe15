using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Events
{
	/// <summary>
	/// Adds a notification to the group with the given key; a group that does not exist yet is
	/// created with the given title.
	/// </summary>
	public class AddNotificationOrCreateGroupEvent
	{
		public AddNotificationOrCreateGroupEvent(string groupNotificationKey, INotification notification, string newGroupTitle)
		{
			GroupNotificationKey = groupNotificationKey;
			Notification = notification;
			NewGroupTitle = newGroupTitle;
		}

		public string GroupNotificationKey { get; }

		public INotification Notification { get; }

		public string NewGroupTitle { get; }
	}
}
