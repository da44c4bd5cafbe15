using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Model
{
    /// <summary>
    /// Notifications shown together under one title; the key names the group when it is replaced or removed.
    /// </summary>
    public class GroupNotification
    {
        public GroupNotification(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public string Title { get; set; }

        public INotificationCommand Action { get; set; }

        public bool IsActionVisible { get; set; }

        public List<Notification> Notifications { get; } = new List<Notification>();
    }
}
