/*
 * Declares loading and saving the projects of a projects provider against a local data folder, and
 * loading one new project from its file path. Both loads take a project operation, while saving
 * takes only the list of projects and the folder.
 */
using Garletor.ProjectApi.Interfaces;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Interfaces
{
    public interface IProjectsProviderRepository
    {
        List<IProject> GetProjects(IProjectsProvider projectsProvider, string localDataFolder, IProjectOperation projectOperation);

        void Save(List<IProject> projects, string localDataFolder);

        IProject LoadNewProject(string projectFilePath, IProjectsProvider projectsProvider, IProjectOperation projectOperation);
    }
}
