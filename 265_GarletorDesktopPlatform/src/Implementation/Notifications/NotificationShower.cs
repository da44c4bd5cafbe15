/*
 * Builds one notification through chained calls and publishes it to the notification groups
 * through the event aggregator. Create must come first, because every With method writes to the
 * notification it made. The builder holds only the latest notification, so building two
 * notifications must not be interleaved. Show replaces any entry with the same id in the group and
 * opens the notifications view. ShowOneTime skips owners it has already shown, and
 * ShowForLimitedTime later removes the whole group.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.Desktop.Platform.Implementation.Notifications
{
	public class NotificationShower : INotificationShower
	{
		private readonly Platform.Services.IEventAggregator _eventAggregator;
		/// <summary>
		/// Keyed by owner id, not notification id; ShowOneTime reads only whether a key is present.
		/// </summary>
		private readonly Dictionary<Guid, string> _shownNotifications;
		/// <summary>
		/// Replaced on each Create; every With and Show call acts on the latest one.
		/// </summary>
		private INotification _notification;

		public NotificationShower(Platform.Services.IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
			_shownNotifications = new Dictionary<Guid, string>();
		}

		public INotificationShower Create(string title, Guid id)
		{
			// Owner starts as Guid.Empty, so ShowOneTime treats all notifications without
			// WithOwner as one owner.
			_notification = new Model.Notifications
			{
				Id = id,
				Title = title,
				Owner = Guid.Empty
			};

			return this;
		}

		public INotificationShower WithOwner(Guid ownerId)
		{
			_notification.Owner = ownerId;
			return this;
		}

		public INotificationShower WithAlwaysVisibleDetails(List<string> alwaysVisibleDetails)
		{
			_notification.AlwaysVisibleDetails = alwaysVisibleDetails;
			return this;
		}

		public INotificationShower WithCollapsibleDetails(List<string> colapsableDetails)
		{
			_notification.OtherDetails = colapsableDetails;
			_notification.IsExpanderVisible = true;

			return this;
		}

		public INotificationShower WithLinkAction(INotificationCommand notificationCommand)
		{
			_notification.LinkAction = notificationCommand;
			_notification.IsLinkVisible = true;
			return this;
		}

		public INotificationShower WithInternalClearNotificationAction(string groupNotificationKey)
		{
			// The user cannot dismiss this one; the clear action uses the current Id, so Create
			// must have run.
			_notification.AllowsUserToDismiss = false;
			_notification.ClearNotificationAction = new ClearNotificationAction(groupNotificationKey, _notification.Id);

			return this;
		}

		public INotificationShower WithClearAction(string groupNotificationKey)
		{
			_notification.AllowsUserToDismiss = true;
			_notification.ClearNotificationAction = new ClearNotificationAction(groupNotificationKey, _notification.Id);

			return this;
		}

		public INotificationShower WithAction(INotificationCommand notificationCommand)
		{
			_notification.Action = notificationCommand;
			_notification.IsActionVisible = true;

			return this;
		}

		public INotification Show(string notificationGroupKey, string notificationGroupTitle)
		{
			// Removing the id first means showing it again replaces the old entry instead of
			// adding a duplicate.
			_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(notificationGroupKey,
				_notification.Id));

			_eventAggregator.Publish(new AddNotificationOrCreateGroupEvent(notificationGroupKey, _notification, notificationGroupTitle));

			_eventAggregator.Publish(new ShowNotificationsViewEvent(true, true));

			return _notification;
		}

		public INotification ShowOneTime(string notificationGroupKey, string notificationGroupTitle)
		{
			// After an owner's first show, later calls return the notification unshown, even for
			// another group.
			if (!_shownNotifications.ContainsKey(_notification.Owner))
			{
				_shownNotifications.Add(_notification.Owner, notificationGroupKey);

				_eventAggregator.Publish(new RemoveNotificationFromNotificationGroupEvent(notificationGroupKey,
					_notification.Id));

				_eventAggregator.Publish(new AddNotificationOrCreateGroupEvent(notificationGroupKey, _notification, notificationGroupTitle));

				_eventAggregator.Publish(new ShowNotificationsViewEvent(true, true));
			}

			return _notification;
		}

		public INotification ShowForLimitedTime(string notificationGroupKey, string notificationGroupTitle, int elapsedSeconds)
		{
			Show(notificationGroupKey, notificationGroupTitle);

			// Seconds become milliseconds, e.g. 5 gives 5000; AutoReset false makes it fire once.
			var timer = new Timer(elapsedSeconds*1000) { AutoReset = false };

			timer.Elapsed += (source, e) =>
			{
				// Removes the whole group, so other notifications in that group vanish too.
				_eventAggregator.Publish(new RemoveGroupNotificationEvent(notificationGroupKey));
			};

			timer.Start();

			return _notification;
		}
	}
}
