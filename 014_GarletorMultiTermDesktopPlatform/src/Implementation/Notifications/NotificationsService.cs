/*
 * Holds notification groups that arrive through the event aggregator, keeping at most one group
 * per key. OnStart looks up the aggregator and subscribes AddGroup and RemoveGroup to the add and
 * remove events, and OnStop disposes those subscriptions. Both handlers change the shared list
 * under a lock on it and publish NotificationsChangedEvent only after the lock is released.
 * Readers of Groups and TotalNotifications take the same lock, so they never see a half-done
 * replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications
{
    /// <summary>
    /// Keeps the notification groups published through the event aggregator, one for each key, and
    /// publishes <see cref="NotificationsChangedEvent"/> on the publishing thread when they change.
    /// </summary>
    internal class NotificationsService : AbstractService, INotificationsService
    {
        private readonly List<GroupNotification> _groups = new List<GroupNotification>();
        private IEventAggregator _eventAggregator;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public IReadOnlyList<GroupNotification> Groups
        {
            get
            {
                lock (_groups)
                {
                    // Returns a copy, so callers can enumerate it while events change the list;
                    // the group objects themselves are shared with the service.
                    return _groups.ToList();
                }
            }
        }

        public int TotalNotifications
        {
            get
            {
                lock (_groups)
                {
                    return _groups.Sum(g => g.Notifications.Count);
                }
            }
        }

        protected override void OnStart()
        {
            _eventAggregator = Context.GetService<IEventAggregator>();
            _subscriptions.Add(_eventAggregator.GetEvent<AddGroupNotificationEvent>().Subscribe(e => AddGroup(e.Group)));
            _subscriptions.Add(_eventAggregator.GetEvent<RemoveGroupNotificationEvent>().Subscribe(e => RemoveGroup(e.Key)));
        }

        protected override void OnStop()
        {
            _subscriptions.ForEach(s => s.Dispose());
            _subscriptions.Clear();
        }

        private void AddGroup(GroupNotification group)
        {
            if (group == null)
            {
                return;
            }

            lock (_groups)
            {
                // Replacing keeps one group per key and moves it to the end: with groups A and B,
                // adding a new A leaves B followed by the new A.
                _groups.RemoveAll(g => g.Key == group.Key);
                _groups.Add(group);
            }

            _eventAggregator.Publish(new NotificationsChangedEvent());
        }

        private void RemoveGroup(string key)
        {
            int removed;
            lock (_groups)
            {
                removed = _groups.RemoveAll(g => g.Key == key);
            }

            // Publishes only when something was removed, so a key that matches no group causes no
            // change event.
            if (removed > 0)
            {
                _eventAggregator.Publish(new NotificationsChangedEvent());
            }
        }
    }
}
