using System.Collections.Generic;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The projects list was filtered; carries the projects shown and the first selected one.
    /// </summary>
    public class ProjectsFilteredEvent
    {
        public ProjectsFilteredEvent(IEnumerable<IProjectCardViewModel> projects, IProjectCardViewModel selectedProject)
        {
            Projects = projects;
            SelectedProject = selectedProject;
        }

        public IEnumerable<IProjectCardViewModel> Projects { get; }

        public IProjectCardViewModel SelectedProject { get; }
    }
}
