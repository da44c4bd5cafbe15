using System;
using System.Collections.Generic;
using MideLix.API.Projects;

namespace MideLix.API.ProjectManagement
{
    /// <summary>
    /// The program's projects for add-on packages: the projects it lists, the active one, the selected projects and
    /// files, and opening, activating and closing projects by their ids.
    /// </summary>
    public interface IProjectsRegistry
    {
        IEnumerable<IProject> GetProjects();

        IProject GetActiveProject();

        IEnumerable<IProject> GetSelectedProjects();

        IEnumerable<IProjectFile> GetSelectedFiles();

        void OpenProject(Guid projectId);

        void SetActiveProject(Guid projectId);

        void CloseProject(IEnumerable<Guid> projectIds);
    }
}
