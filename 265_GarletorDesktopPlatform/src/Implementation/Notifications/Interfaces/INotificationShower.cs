/*
 * Fluent builder for notifications: Create starts one from a title and Guid id, and the With
 * methods add actions, details, clear actions and an owner. Each of these returns an
 * INotificationShower, so the calls chain. A Show, ShowForLimitedTime or ShowOneTime call ends the
 * chain, returning an INotification placed in the named group.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Interfaces
{
	public interface INotificationShower
	{
		INotificationShower Create(string title, Guid id);

		INotification Show(string notificationGroupKey, string notificationGroupTitle);

		INotificationShower WithAction(INotificationCommand notificationCommand);

		INotificationShower WithAlwaysVisibleDetails(List<string> alwaysVisibleDetails);

		INotificationShower WithClearAction(string groupNotificationKey);

		INotificationShower WithLinkAction(INotificationCommand notificationCommand);

		INotification ShowForLimitedTime(string notificationGroupKey, string notificationGroupTitle, int elapsedSeconds);

		INotificationShower WithInternalClearNotificationAction(string groupNotificationKey);

		INotificationShower WithOwner(Guid ownerId);

		INotificationShower WithCollapsibleDetails(List<string> colapsableDetails);

		INotification ShowOneTime(string notificationGroupKey, string notificationGroupTitle);
	}
}
