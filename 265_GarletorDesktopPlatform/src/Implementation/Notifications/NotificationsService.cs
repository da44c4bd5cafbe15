/*
 * Holds the notification groups in one list guarded by a single lock, and changes the list only in
 * handlers for the four add and remove events that RegisterEvents subscribes. Each handler changes
 * the list under the lock and then, outside it, publishes NotificationsChangedEvent with the group
 * and notifications it touched. The getters return copies of the list, but the groups and their
 * notification collections are shared, not copied. A removal that finds nothing returns without
 * publishing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Notifications
{
	/// <summary>
	/// Keeps the notification groups in the order they were added. The add and remove events may
	/// come from any thread; every change is followed by a NotificationsChangedEvent.
	/// </summary>
	internal class NotificationsService : INotificationsService
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly List<IGroupNotification> _groups = new List<IGroupNotification>();
		private readonly object _lock = new object();
		/// <summary>
		/// A non-empty list marks that RegisterEvents has already run.
		/// </summary>
		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

		public NotificationsService(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
		}

		public IEnumerable<IGroupNotification> GroupNotifications
		{
			get
			{
				lock (_lock)
				{
					return _groups.ToList();
				}
			}
		}

		public int TotalNotifications
		{
			get
			{
				lock (_lock)
				{
					// Sums across all groups; for example, groups holding 2 and 3 notifications
					// give 5.
					return _groups.Sum(g => g.Notifications.Count);
				}
			}
		}

		public void RegisterEvents()
		{
			// A second call would add every notification twice.
			if (_subscriptions.Count > 0)
			{
				return;
			}

			_subscriptions.Add(_eventAggregator.GetEvent<AddNotificationOrCreateGroupEvent>().Subscribe(OnAddNotification));
			_subscriptions.Add(_eventAggregator.GetEvent<RemoveNotificationFromNotificationGroupEvent>().Subscribe(OnRemoveNotification));
			_subscriptions.Add(_eventAggregator.GetEvent<AddGroupNotificationEvent>().Subscribe(OnAddGroup));
			_subscriptions.Add(_eventAggregator.GetEvent<RemoveGroupNotificationEvent>().Subscribe(OnRemoveGroup));
		}

		private void OnAddNotification(AddNotificationOrCreateGroupEvent e)
		{
			IGroupNotification changedGroup;
			lock (_lock)
			{
				// Lookup and creation share one lock, so two events for the same new key from
				// different threads create one group.
				changedGroup = FindGroup(e.GroupNotificationKey);
				if (changedGroup == null)
				{
					// NewGroupTitle is used only when the group is created; an existing group
					// keeps its title. New groups go to the end of the list.
					changedGroup = new GroupNotification(e.GroupNotificationKey) { Title = e.NewGroupTitle };
					_groups.Add(changedGroup);
				}

				// A notification shown again with the same id replaces the one shown before.
				var existing = changedGroup.Notifications.FirstOrDefault(n => n.Id == e.Notification.Id);
				if (existing != null)
				{
					changedGroup.Notifications.Remove(existing);
				}
				// A replacement goes to the end of the group, not to the old notification's
				// position.
				changedGroup.Notifications.Add(e.Notification);
			}

			PublishChanged(new[] { changedGroup }, new[] { e.Notification });
		}

		private void OnRemoveNotification(RemoveNotificationFromNotificationGroupEvent e)
		{
			IGroupNotification group;
			INotification removed;
			lock (_lock)
			{
				group = FindGroup(e.GroupNotificationKey);
				// An unknown key or id leaves everything as it was.
				removed = group?.Notifications.FirstOrDefault(n => n.Id == e.NotificationId);
				if (removed == null)
				{
					return;
				}

				group.Notifications.Remove(removed);
				// A group is shown only while it holds notifications.
				if (group.Notifications.Count == 0)
				{
					_groups.Remove(group);
				}
			}

			PublishChanged(new[] { group }, new[] { removed });
		}

		private void OnAddGroup(AddGroupNotificationEvent e)
		{
			// The update converter gives no group when there is nothing to announce.
			if (e.Group == null)
			{
				return;
			}

			lock (_lock)
			{
				var index = _groups.FindIndex(g => g.Key == e.Group.Key);
				if (index >= 0)
				{
					// Replacing keeps the old group's position: replacing key "b" in [a, b, c]
					// leaves it second. The old group's notifications go with it.
					_groups[index] = e.Group;
				}
				else
				{
					_groups.Add(e.Group);
				}
			}

			// Reports all of the new group's notifications, not the ones that were replaced.
			PublishChanged(new[] { e.Group }, e.Group.Notifications.ToList());
		}

		private void OnRemoveGroup(RemoveGroupNotificationEvent e)
		{
			IGroupNotification group;
			lock (_lock)
			{
				group = FindGroup(e.Key);
				if (group == null)
				{
					return;
				}
				_groups.Remove(group);
			}

			// Every notification of the removed group is reported with it.
			PublishChanged(new[] { group }, group.Notifications.ToList());
		}

		private IGroupNotification FindGroup(string key)
		{
			// Keys are compared with ordinal string equality. Adds made through these handlers
			// never create two groups with one key.
			return _groups.FirstOrDefault(g => g.Key == key);
		}

		private void PublishChanged(IEnumerable<IGroupNotification> groups, IEnumerable<INotification> notifications)
		{
			// Both sequences are copied, so subscribers get lists that later changes do not alter.
			_eventAggregator.Publish(new NotificationsChangedEvent
			{
				GroupNotifications = groups.ToList(),
				Notifications = notifications.ToList()
			});
		}
	}
}
