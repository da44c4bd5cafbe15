using System.Collections.Generic;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The projects list was reloaded from the project management service.
    /// </summary>
    public class ProjectsRefreshedEvent
    {
        public ProjectsRefreshedEvent(List<IProjectCardViewModel> projects)
        {
            Projects = projects;
        }

        public List<IProjectCardViewModel> Projects { get; }
    }
}
