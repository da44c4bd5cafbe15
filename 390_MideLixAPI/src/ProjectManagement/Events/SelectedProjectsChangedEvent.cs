using System.Collections.Generic;
using MideLix.API.Projects;

namespace MideLix.API.ProjectManagement.Events
{
    /// <summary>
    /// Published when the user selects other projects in the projects view.
    /// </summary>
    public class SelectedProjectsChangedEvent
    {
        public SelectedProjectsChangedEvent(IEnumerable<IProject> selectedProjects)
        {
            SelectedProjects = selectedProjects;
        }

        public IEnumerable<IProject> SelectedProjects { get; }
    }
}
