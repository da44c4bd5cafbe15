using System;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Events
{
	/// <summary>
	/// Removes one notification from a group; a group left empty is removed too.
	/// </summary>
	public class RemoveNotificationFromNotificationGroupEvent
	{
		public RemoveNotificationFromNotificationGroupEvent(string groupNotificationKey, Guid notificationId)
		{
			GroupNotificationKey = groupNotificationKey;
			NotificationId = notificationId;
		}

		public string GroupNotificationKey { get; }

		public Guid NotificationId { get; }
	}
}
