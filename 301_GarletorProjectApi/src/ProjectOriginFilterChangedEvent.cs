/*
 * Pairs a project origin filter identifier with its status, both set once by the constructor and
 * read-only afterwards.
 */
namespace Garletor.ProjectApi
{
    public class ProjectOriginFilterChangedEvent
    {
        public ProjectOriginFilterChangedEvent(string projectOriginFilterId, ProjectOriginFilterStatus projectOriginFilterStatus)
        {
            ProjectOriginFilterId = projectOriginFilterId;
            ProjectOriginFilterStatus = projectOriginFilterStatus;
        }

        /// <summary>
        /// Get-only with no setter, so the value passed to the constructor never changes.
        /// </summary>
        public string ProjectOriginFilterId { get; }

        public ProjectOriginFilterStatus ProjectOriginFilterStatus { get; }
    }
}
