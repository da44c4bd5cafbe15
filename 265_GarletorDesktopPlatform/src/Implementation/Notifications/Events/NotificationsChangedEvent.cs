using System.Collections.Generic;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Events
{
	/// <summary>
	/// Raised by the notifications service after its groups change, with the groups and the
	/// single notifications that were added or removed.
	/// </summary>
	public class NotificationsChangedEvent
	{
		public IEnumerable<IGroupNotification> GroupNotifications { get; set; }

		public IEnumerable<INotification> Notifications { get; set; }
	}
}
