using System;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The button of a project's analysis statistics expander got the focus; tells whether the expander is open.
    /// </summary>
    public class AnalysisStatisticsExpanderButtonSelectedEvent
    {
        public AnalysisStatisticsExpanderButtonSelectedEvent(Guid projectId, bool isExpanded)
        {
            ProjectId = projectId;
            IsExpanded = isExpanded;
        }

        public Guid ProjectId { get; }

        public bool IsExpanded { get; }
    }
}
