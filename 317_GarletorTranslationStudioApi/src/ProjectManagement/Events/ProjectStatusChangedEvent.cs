using System;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Events
{
    /// <summary>
    /// Event that is triggered when a project status is changed.
    /// </summary>
    /// <example>
    /// in the example, the View will subscribe for this event and update the project configuration
    /// after the status is changed.
    /// You can use this signature to publish the event:
    /// <code>
    /// ProjectStatusChangedEvent envent = new ProjectStatusChangedEvent(new Guid());
    /// EventAggregator.GetEvent<ProjectStatusChangedEvent>().Publish(envent);
    /// </code>
    /// </example>
    public class ProjectStatusChangedEvent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projectId">Identifier of the project whose status changed.</param>
        public ProjectStatusChangedEvent(Guid projectId)
        {
            // The example passes new Guid(), which is the all-zero value, so subscribers cannot
            // tell which project changed.
            ProjectId = projectId;
        }

        /// <summary>
        /// Project Id
        /// </summary>
        public Guid ProjectId { get; }
    }
}
