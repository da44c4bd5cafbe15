using System;

namespace Garletor.ProjectApi.Events
{
    /// <summary>
    /// Published when the files of a project changed, so the views that show them load them again.
    /// </summary>
    public class ProjectFilesUpdatedEvent
    {
        public ProjectFilesUpdatedEvent(Guid projectId)
        {
            ProjectId = projectId;
        }

        /// <summary>
        /// The Guid of the project whose files changed.
        /// </summary>
        public Guid ProjectId { get; }
    }
}
