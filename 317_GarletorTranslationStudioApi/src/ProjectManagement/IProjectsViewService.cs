using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// The projects view: the projects selected in its list, the filter the list is shown through, and
    /// opening or adding projects from files.
    /// </summary>
    public interface IProjectsViewService : IService
    {
        event EventHandler SelectedProjectsChanged;

        IProject[] SelectedProjects { get; set; }

        /// <summary>
        /// The filter the list shows projects through; null shows them all.
        /// </summary>
        IProjectFilter ProjectFilter { get; set; }

        /// <summary>
        /// Makes the project the current one; with <paramref name="switchToFilesView"/> the files view is shown.
        /// </summary>
        void OpenProject(IProject project, bool switchToFilesView);

        /// <summary>
        /// Opens the project file, adding it to the list when it is not there yet.
        /// </summary>
        void OpenOrAddProject(string projectFilePath);

        /// <summary>
        /// Adds the project files to the list; the projects that were added come back.
        /// </summary>
        IEnumerable<IProject> AddProjects(string[] projectFilePaths);
    }
}
