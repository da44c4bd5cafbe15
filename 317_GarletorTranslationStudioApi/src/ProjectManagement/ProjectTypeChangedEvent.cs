using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// Event raised when project type has changed.
    /// </summary>
    public class ProjectTypeChangedEvent
    {
        public ProjectTypeChangedEvent(IProject project)
        {
            this.Project = project;
        }

        /// <summary>
        /// Settable, so subscribers can replace the project the event refers to.
        /// </summary>
        public IProject Project { get; set; }
    }
}
