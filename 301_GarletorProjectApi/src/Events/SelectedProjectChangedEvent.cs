using System.Collections.Generic;

namespace Garletor.ProjectApi.Events
{
    /// <summary>
    /// Published when the projects selected in the project manager change; carries the projects now selected.
    /// </summary>
    public class SelectedProjectChangedEvent
    {
        public SelectedProjectChangedEvent(IList<IProject> selectedProjects)
        {
            SelectedProjects = selectedProjects;
        }

        public IList<IProject> SelectedProjects { get; }
    }
}
