using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// Event used when you want to tell the system that the active project selection should change (programmatically).
    /// </summary>
    public class SelectProjectEvent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="project">The project to be selected.</param>
        public SelectProjectEvent(IProject project)
        {
            // The reference is stored as given; a null project is not rejected here, so
            // subscribers must handle it.
            Project = project;
        }

        /// <summary>
        /// Gets the project to be selected.
        /// </summary>
        public IProject Project { get; }
    }
}
