using System;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// A project's confirmation statistics expander was shown or hidden.
    /// </summary>
    public class ConfirmationStatisticsExpanderSelectedEvent
    {
        public ConfirmationStatisticsExpanderSelectedEvent(Guid projectId, bool isVisible)
        {
            ProjectId = projectId;
            IsVisible = isVisible;
        }

        public Guid ProjectId { get; }

        public bool IsVisible { get; }
    }
}
