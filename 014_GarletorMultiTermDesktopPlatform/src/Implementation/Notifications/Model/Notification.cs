using System.Collections.Generic;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Notifications.Model
{
    /// <summary>
    /// One notification of a group: a title, a link, an action and details shown always or when expanded.
    /// </summary>
    public class Notification
    {
        public string Title { get; set; }

        public INotificationCommand LinkAction { get; set; }

        public bool IsLinkVisible { get; set; }

        public INotificationCommand Action { get; set; }

        public bool IsActionVisible { get; set; }

        public bool IsExpanderVisible { get; set; }

        public List<string> AlwaysVisibleDetails { get; } = new List<string>();

        public List<string> OtherDetails { get; } = new List<string>();
    }
}
