using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Events
{
	/// <summary>
	/// Adds a whole group of notifications, replacing a group with the same key.
	/// </summary>
	public class AddGroupNotificationEvent
	{
		public AddGroupNotificationEvent(IGroupNotification group)
		{
			Group = group;
		}

		public IGroupNotification Group { get; }
	}
}
