/*
 * Manages server projects: logging the user on, checking a server project and starting or stopping
 * its synchronization.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public interface IServerProjectService
    {
        /// <summary>
        /// Takes the IProjectsProvider that the service works with.
        /// </summary>
        void Init(IProjectsProvider projectsProvider);

        ICommuteServerManager CommuteServerManager { get; }
        /// <summary>
        /// The bool decides whether an error is shown when an earlier connection attempt already
        /// failed. The caller supplies the error text, and the result is a LogonStatus rather than
        /// a bool.
        /// </summary>
        LogonStatus EnsureUserLoggedOn(IProject serverProject, bool showErrorIfConnectionFailedPreviously, string errorMessage);
        void StopProjectSynchronization(IProject serverProject);
        /// <summary>
        /// Starts synchronization for a whole sequence of projects. The overload below starts it
        /// for one.
        /// </summary>
        void StartProjectsSynchronization(IEnumerable<IProject> projects);
        bool ValidateServerProject(IProject serverProject, bool isRestoringCurrentProject);
        void StartProjectSynchronization(IProject serverProject);

    }
}
