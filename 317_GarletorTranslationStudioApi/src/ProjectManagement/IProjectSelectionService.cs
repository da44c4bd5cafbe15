using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// Shared service holding the project selection; setting SelectedProjects is expected to raise
    /// SelectedProjectsChanged.
    /// </summary>
    public interface IProjectSelectionService : IService
    {
        #region Events

        /// <summary>
        /// Occurs when the selected projects change.
        /// </summary>
        event EventHandler SelectedProjectsChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the currently selected projects.
        /// </summary>
        IProject[] SelectedProjects { get; set; }

        #endregion
    }
}
