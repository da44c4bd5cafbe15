/*
 * Closes one notification by publishing a removal event keyed by group key and notification id.
 * The notifications service subscribes to that event and does the removal, so the command holds no
 * reference to the notification or the group.
 */
using System;
using Garletor.Desktop.Platform.Implementation.Notifications.Commands;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Events
{
	/// <summary>
	/// The command behind a notification's close button: removes the notification from its group.
	/// </summary>
	public class ClearNotificationAction : NotificationCommand
	{
		private readonly string _groupNotificationKey;
		private readonly Guid _notificationId;

		public ClearNotificationAction(string groupNotificationKey, Guid notificationId)
		{
			_groupNotificationKey = groupNotificationKey;
			_notificationId = notificationId;
		}

		public override void Execute(object parameter)
		{
			// The event aggregator is resolved when the button is clicked, not when the command is
			// made.
			StudioPluginManager.Resolve<IEventAggregator>()
				.Publish(new RemoveNotificationFromNotificationGroupEvent(_groupNotificationKey, _notificationId));
		}
	}
}
