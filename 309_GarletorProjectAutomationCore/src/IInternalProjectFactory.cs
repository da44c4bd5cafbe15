using Garletor.ProjectApi;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Provides creational methods for internal API types corresponding to type from other profiles.
    /// </summary>
    internal interface IInternalProjectFactory
    {
        /// <summary>
        /// Factory method for <see cref="IProject"/> instances.
        /// </summary>
        /// <param name="project">The project object from the core API.</param>
        /// <returns>The <see cref="IProject"/> object to be returned by the automation API.</returns>
        IProject CreateProject(object project);

        /// <summary>
        /// Factory method for <see cref="ProjectFile"/> instances.
        /// </summary>
        /// <param name="file">The file object to retrieve properties from.</param>
        /// <returns>The <see cref="ProjectFile"/> object to be returned by the automation API.</returns>
        ProjectFile CreateProjectFile(object file);
    }
}
