using System;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Server;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Provides access to Studio Projects, regardless whether they are stored locally or on
    /// Server.
    /// </summary>
    public interface IProjectServer
    {
        /// <summary>
        /// Gets the <see cref="IApplication">application</see>.
        /// </summary>
        /// <value>The instance of <see cref="IApplication"/>.</value>
        IApplication Application { get; }

        /// <summary>
        /// Gets or sets the local data folder.
        /// </summary>
        /// <value>The path to the local data folder.</value>
        string LocalDataFolder { get; set; }

        /// <summary>
        /// Gets the user with the given id.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <returns>The instance of <see cref="IUser"/>.</returns>
        IUser GetUserById(String userId);

        /// <summary>
        /// Gets the current user.
        /// </summary>
        /// <value>The instance of <see cref="IUser"/>.</value>
        IUser CurrentUser { get; }

        /// <summary>
        /// Gets the users.
        /// </summary>
        /// <value>The instance of <see cref="IUser[]"/>.</value>
        IUser[] Users { get; }

        /// <summary>
        /// Creates a new user for the given user id.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="fullName">The full name.</param>
        /// <returns>The instance of <see cref="IUser"/>.</returns>
        IUser CreateUser(String userId, String fullName);

        /// <summary>
        /// Gets a project by name.
        /// </summary>
        /// <param name="projectName">The project name.</param>
        /// <returns>The instance of <see cref="IProject"/> for the project with the given name.</returns>
        IProject GetProject(String projectName);

        /// <summary>
        /// Gets a project with the given unique identifier.
        /// </summary>
        /// <param name="projectGuid">The project unique identifier.</param>
        /// <returns>The instance of <see cref="IProject"/> for the project with the given unique identifier.</returns>
        IProject GetProject(Guid projectGuid);

        /// <summary>
        /// Gets all manual tasks due before a given date.
        /// </summary>
        /// <param name="before">The date to check tasks due.</param>
        /// <returns>The instance of <see cref="IManualTask[]"/>.</returns>
        IManualTask[] GetManualTasksDueBefore(DateTime before);

        /// <summary>
        /// Gets all projects due before a given date.
        /// </summary>
        /// <param name="before">The date to check project due.</param>
        /// <returns>The instance of <see cref="IProject[] "/>.</returns>
        IProject[] GetProjectsDueBefore(DateTime before);

        /// <summary>
        /// Gets projects for the current user.
        /// </summary>
        /// <value>The instance of <see cref="IProject[]"/>.</value>
        IProject[] MyProjects { get; }

        /// <summary>
        /// Gets active projects.
        /// </summary>
        /// <value>The instance of <see cref="IProject[]"/>.</value>
        IProject[] ActiveProjects { get; }

        /// <summary>
        /// Gets completed projects.
        /// </summary>
        /// <value>The instance of <see cref="IProject[]"/>.</value>
        IProject[] CompletedProjects { get; }

        /// <summary>
        /// Creates a new project template with the given name, description and a path to existing project template file.
        /// </summary>
        /// <param name="name">The project template name.</param>
        /// <param name="description">The project template description.</param>
        /// <param name="projectTemplateFilePath">The project template file path.</param>
        /// <returns>The instance of <see cref="IProjectTemplate"/>.</returns>
        IProjectTemplate CreateNewProjectTemplate(String name, String description, String projectTemplateFilePath);

        /// <summary>
        /// Gets all project templates.
        /// </summary>
        /// <value>The instance of <see cref="IProjectTemplate[]"/>.</value>
        IProjectTemplate[] ProjectTemplates { get; }

        /// <summary>
        /// Gets a project template with a given name.
        /// </summary>
        /// <param name="projectTemplateName">Name of the project template.</param>
        /// <returns>The instance of <see cref="IProjectTemplate"/> for project template with the given name.</returns>
        IProjectTemplate GetProjectTemplate(String projectTemplateName);

        /// <summary>
        /// Gets a project template with a given unique identifier.
        /// </summary>
        /// <param name="projectTemplateGuid">The project template unique identifier.</param>
        /// <returns>The instance of  <see cref="IProjectTemplate"/> for project template with the given unique identifier.</returns>
        IProjectTemplate GetProjectTemplate(Guid projectTemplateGuid);

        /// <summary>
        /// Imports an existing project template which is specified by the project template file path specified with projectTemplateFilePath.
        /// </summary>
        /// <param name="projectTemplateFilePath">The full file path to the project template.</param>
        /// <returns>The instance of <see cref="IProjectTemplate"/>.</returns>
        IProjectTemplate ImportProjectTemplate(String projectTemplateFilePath);

        /// <summary>
        /// Creates a new project with a given name, project template, one or more target languages and a source language and a path to local data folder.
        /// </summary>
        /// <param name="projectName">The name of the project to be created.</param>
        /// <param name="sourceLanguage">The source language.</param>
        /// <param name="targetLanguages">The target language(s).</param>
        /// <param name="projectTemplate">The project template to be used.</param>
        /// <param name="localDataFolder">The local data folder to be used.</param>
        /// <returns>The instance of <see cref="IProject"/> for the new project.</returns>
        IProject CreateNewProject(String projectName, Language sourceLanguage, Language[] targetLanguages, IProjectTemplate projectTemplate, String localDataFolder);

        /// <summary>
        /// Creates a new project with a given name, reference project, one or more target languages and a source language and a path to local data folder.
        /// </summary>
        /// <param name="projectName">The name of the project to be created.</param>
        /// <param name="sourceLanguage">The source language.</param>
        /// <param name="targetLanguages">The target languages.</param>
        /// <param name="referenceProject">The reference project to be used.</param>
        /// <param name="localDataFolder">The local data folder to be used.</param>
        /// <returns>The instance of <see cref="IProject"/> for the new project.</returns>
        IProject CreateNewProject(String projectName, Language sourceLanguage, Language[] targetLanguages, IProject referenceProject, String localDataFolder);

        /// <summary>
        /// Creates a new project with a given name, project template, target language and source language and a path to project file.
        /// </summary>
        /// <param name="projectFilePath">The project file path.</param>
        /// <param name="sourceLanguage">The source language.</param>
        /// <param name="targetLanguage">The target language.</param>
        /// <param name="projectTemplate">The project template.</param>
        /// <returns>The instance of <see cref="IProject"/> for the new project.</returns>
        IProject CreateNewProject(String projectFilePath, Language sourceLanguage, Language targetLanguage, IProjectTemplate projectTemplate);

        /// <summary>
        /// Creates a new project with a given name, reference project, target language and source language and a path to project file.
        /// </summary>
        /// <param name="projectFilePath">The project file name and path.</param>
        /// <param name="sourceLanguage">The source language.</param>
        /// <param name="targetLanguage">The target language.</param>
        /// <param name="referenceProject">The reference project.</param>
        /// <returns>The instance of <see cref="IProject"/> for the new project.</returns>
        IProject CreateNewProject(String projectFilePath, Language sourceLanguage, Language targetLanguage, IProject referenceProject);

        /// <summary>
        /// Creates a new project with a given name, project template and source language and a path to project file.
        /// </summary>
        /// <param name="projectFilePath">The project file name and path.</param>
        /// <param name="sourceLanguage">The source language.</param>
        /// <param name="projectTemplate">The project template.</param>
        /// <returns>The instance of <see cref="IProject"/> for the new project.</returns>
        IProject CreateNewProject(String projectFilePath, Language sourceLanguage, IProjectTemplate projectTemplate);

        /// <summary>
        /// Creates a new project with a given name, reference project and source language and a path to project file.
        /// </summary>
        /// <param name="projectFilePath">The project file name and path.</param>
        /// <param name="sourceLanguage">The source language.</param>
        /// <param name="referenceProject">The reference project.</param>
        /// <returns>The instance of <see cref="IProject"/> for the new project.</returns>
        IProject CreateNewProject(String projectFilePath, Language sourceLanguage, IProject referenceProject);

        /// <summary>
        /// Imports an existing project which is specified by the project file path specified with projectFilePath.
        /// </summary>
        /// <param name="projectFilePath">The project file path.</param>
        /// <returns>The instance of <see cref="IProject"/> for the imported project.</returns>
        IProject ImportProject(String projectFilePath);

        /// <summary>
        /// Saves this instance.
        /// </summary>
        void Save();

        /// <summary>
        /// Gets the workflow.
        /// </summary>
        /// <value>The instance of <see cref="IWorkflow"/>.</value>
        IWorkflow Workflow { get; }

        /// <summary>
        /// Gets the customers.
        /// </summary>
        /// <value>The instance of <see cref="ICustomer[]"/>.</value>
        ICustomer[] Customers { get; }

        /// <summary>
        /// Adds a customer with the given name and email to the default customer group in the Studio.
        /// </summary>
        /// <param name="name">Name of the customer.</param>
        /// <param name="email">The email address of the customer.</param>
        /// <returns>The instance of <see cref="ICustomer"/>.</returns>
        ICustomer AddCustomer(String name, String email);

        /// <summary>
        /// Removes the specified customer.
        /// </summary>
        /// <param name="customer">The customer.</param>
        void RemoveCustomer(ICustomer customer);

        /// <summary>
        /// Imports a project package.
        /// </summary>
        /// <param name="packageFilename">The package filename.</param>
        /// <returns>The instance of <see cref="IProjectPackageImport"/>.</returns>
        IProjectPackageImport ImportProjectPackage(String packageFilename);
        /// <summary>
        /// Overload of ImportProjectPackage that adds a folder for the imported project; the
        /// one-argument form gets no folder from the caller. Like the shorter form, it returns an
        /// IProjectPackageImport rather than an IProject, so the caller works with the project
        /// through that object. Nothing here says whether the folder must already exist or may be
        /// null, so check the implementation before passing an empty or null value.
        /// </summary>
        IProjectPackageImport ImportProjectPackage(String packageFilename, String proposedProjectFolder);

        /// <summary>
        /// Imports a return package.
        /// </summary>
        /// <param name="packageFilename">The package filename.</param>
        /// <returns>The instance of <see cref="IReturnPackageImport"/>.</returns>
        IReturnPackageImport ImportReturnPackage(String packageFilename);

        /// <summary>
        /// Query the local instances of Studio to find other Translatable files which refer to the same local file.
        /// </summary>
        /// <returns>The instance of <see cref="ITranslatableFile[]"/>.</returns>
        ITranslatableFile[] FindMatchingTranslatableFiles(String localFilePath);

        /// <summary>
        /// Remove a user definition - WARNING will prevent any access using the login information for this User
        /// </summary>
        void DeleteUser(IUser user);

        /// <summary>
        /// Gets the <see cref="ICommuteServerManager">Commute Server Manager</see>.
        /// </summary>
        /// <value>The instance of <see cref="ICommuteServerManager"/>.</value>
        ICommuteServerManager CommuteServerManager { get; }

        /// <summary>
        /// Gets the <see cref="IOpenServerProjectOperation">Server Project Operation</see> for a project hosted in Studio Server.
        /// </summary>
        /// <param name="serverUri">URI of the server on which the project is hosted.</param>
        /// <param name="projectGuid">The project GUID.</param>
        /// <param name="localProjectFolder">The local project folder.</param>
        /// <returns>The instance of <see cref="IOpenServerProjectOperation"/></returns>
        IOpenServerProjectOperation OpenServerProject(Uri serverUri, Guid projectGuid, string localProjectFolder);

        /// <summary>
        /// Synchronize the locally-cached project information with that on server.
        /// </summary>
        void SynchronizeServerProjectInformation();

    }
}
