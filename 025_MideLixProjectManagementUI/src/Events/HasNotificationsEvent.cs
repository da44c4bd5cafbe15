using System;
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// A project's notifications changed: the groups of notifications that are the project's (or everyone's).
    /// </summary>
    public class HasNotificationsEvent
    {
        public HasNotificationsEvent(Guid projectId, ObservableCollection<IGroupNotification> notifications)
        {
            ProjectId = projectId;
            Notifications = notifications;
        }

        public Guid ProjectId { get; }

        public ObservableCollection<IGroupNotification> Notifications { get; }
    }
}
