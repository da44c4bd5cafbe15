using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloud;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// The projects the studio lists, the current one among them, and the dialogs and wizards that work on
    /// them.
    /// </summary>
    public interface IProjectManagementService : IService
    {
        /// <summary>
        /// Raised when the current project is set to another project (or to none).
        /// </summary>
        event EventHandler CurrentProjectChanged;

        /// <summary>
        /// Raised when projects are added to or removed from the list.
        /// </summary>
        event EventHandler ProjectsChanged;

        IProject CurrentProject { get; set; }

        IProject[] Projects { get; }

        IProjectsProvider ProjectsProvider { get; }

        /// <summary>
        /// The template new projects are based on unless the user picks another.
        /// </summary>
        IProjectTemplate DefaultProjectTemplate { get; set; }

        /// <summary>
        /// Refreshes the cloud projects in the list, one at a time or all together.
        /// </summary>
        IProjectListSynchronizer ProjectListSynchronizer { get; }

        /// <summary>
        /// Cloud projects being downloaded now, by project id.
        /// </summary>
        ConcurrentDictionary<string, IProject> ProjectsCurrentlyDownloading { get; }

        void RefreshProjects();

        void RefreshCloudProjectsList(bool showProgress);

        void RefreshLanguageCloudProjects(bool showProgress);

        Task RefreshCloudProjectAsync(IProject project);

        /// <summary>
        /// Removes the projects from the list; their files stay on disk.
        /// </summary>
        void CloseProjects(IEnumerable<IProject> projects);

        /// <summary>
        /// Saves the changes made to the listed projects' settings.
        /// </summary>
        void SaveChanges();

        /// <summary>
        /// Shows the files view for the current project.
        /// </summary>
        void SwitchToFileView();

        IProjectWizardData CreateNewProjectWizardData();

        /// <summary>
        /// Shows the new project wizard over the given data (new data when null); the wizard raises
        /// Finished or Canceled when it is closed.
        /// </summary>
        IWizard<IProjectWizardData> ShowProjectWizard(IProjectWizardData projectWizardData);

        ISettingsDialog CreateProjectSettingsDialog(IProject project);

        void ShowManageTaskSequencesDialog();

        /// <summary>
        /// Shows the users dialog; true when the user added one, which comes back in <paramref name="newUser"/>.
        /// </summary>
        bool ShowManageUsersDialog(out IUser newUser);
    }
}
