using System;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// A project's analysis statistics expander was shown or hidden.
    /// </summary>
    public class AnalysisStatisticsExpanderSelectedEvent
    {
        public AnalysisStatisticsExpanderSelectedEvent(Guid projectId, bool isVisible)
        {
            ProjectId = projectId;
            IsVisible = isVisible;
        }

        public Guid ProjectId { get; }

        public bool IsVisible { get; }
    }
}
