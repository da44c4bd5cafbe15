using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Interfaces
{
	/// <summary>
	/// Keeps the application's notification groups, changed through the notification events on
	/// the event aggregator.
	/// </summary>
	public interface INotificationsService
	{
		IEnumerable<IGroupNotification> GroupNotifications { get; }

		/// <summary>
		/// The number of notifications in all groups.
		/// </summary>
		int TotalNotifications { get; }

		/// <summary>
		/// Subscribes to the notification events; until then published notifications are not kept.
		/// </summary>
		void RegisterEvents();
	}
}
