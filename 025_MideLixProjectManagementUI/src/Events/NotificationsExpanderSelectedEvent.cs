using System;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// A project's notifications expander was shown or hidden.
    /// </summary>
    public class NotificationsExpanderSelectedEvent
    {
        public NotificationsExpanderSelectedEvent(Guid projectId, bool isVisible)
        {
            ProjectId = projectId;
            IsVisible = isVisible;
        }

        public Guid ProjectId { get; }

        public bool IsVisible { get; }
    }
}
