using System;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Holds the projects, project templates, users and customers of one data folder. It extends
    /// the older project server interface with what newer callers use.
    /// </summary>
    public interface IProjectsProvider : IProjectServer
    {
        /// <summary>
        /// The customers the provider's projects can be for.
        /// </summary>
        ICustomerProvider CustomerProvider { get; }

        /// <summary>
        /// Resolves paths relative to the projects' folders.
        /// </summary>
        IProjectPathUtil PathUtil { get; }

        /// <summary>
        /// The users known to the provider.
        /// </summary>
        IUserProvider UserProvider { get; }

        /// <summary>
        /// The projects that are neither completed nor archived.
        /// </summary>
        IProject[] GetActiveProjects();

        /// <summary>
        /// Throws when a new project can't be put in the folder.
        /// </summary>
        void CheckProjectFolder(string projectFolder);

        /// <summary>
        /// Creates a local project for a project of the cloud.
        /// </summary>
        IProject CreateNewProject(DetailedProject cloudProject, IProjectTemplate projectTemplate, string localDataFolder);

        /// <summary>
        /// Creates a project template with the given name from the default settings.
        /// </summary>
        IProjectTemplate CreateProjectTemplate(string name);

        /// <summary>
        /// Creates a project template of a project's settings and language directions, written to the file; without a
        /// name it is named after the file.
        /// </summary>
        IProjectTemplate CreateNewProjectTemplate(string name, string projectTemplateFilePath, IProject project);

        /// <summary>
        /// Reads the Guid of the project template in the file.
        /// </summary>
        Guid GetProjectTemplateGuid(string projectTemplateFilePath);

        /// <summary>
        /// Imports a project template whose Guid the provider already knows, replacing the known
        /// one or adding the file as a new template.
        /// </summary>
        IProjectTemplate ImportDuplicateProjectTemplate(string projectTemplateFilePath, bool overwrite);
    }
}
