using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// The projects view as plug-ins reach it: the current project and the projects selected in the view, as projects
    /// of the automation API.
    /// </summary>
    [BindController("ProjectsView")]
    public class ProjectsController : AbstractBindedController
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IProjectsViewService _projectsViewService;
        private readonly Dictionary<Guid, FileBasedProject> _projects = new Dictionary<Guid, FileBasedProject>();

        public ProjectsController(IStudioWindow studioWindow, IProjectManagementService projectManagementService, IProjectsViewService projectsViewService)
            : base(studioWindow)
        {
            _projectManagementService = projectManagementService;
            _projectsViewService = projectsViewService;
            _projectManagementService.CurrentProjectChanged += (sender, e) => CurrentProjectChanged.Raise(this);
            _projectsViewService.SelectedProjectsChanged += (sender, e) => SelectedProjectsChanged.Raise(this);
        }

        /// <summary>
        /// Raised when another project (or none) becomes the current one.
        /// </summary>
        public event EventHandler CurrentProjectChanged;

        /// <summary>
        /// Raised when the selection of the projects view changes.
        /// </summary>
        public event EventHandler SelectedProjectsChanged;

        /// <summary>
        /// The current project of the program; null when there is none. The same project gives the same object.
        /// </summary>
        public FileBasedProject CurrentProject => ToPublic(_projectManagementService.CurrentProject);

        /// <summary>
        /// The projects selected in the projects view. Setting it selects the program's projects that the given ones
        /// are (projects this controller handed out); others are left out.
        /// </summary>
        public IEnumerable<FileBasedProject> SelectedProjects
        {
            get
            {
                var selected = _projectsViewService.SelectedProjects;
                return selected == null ? Enumerable.Empty<FileBasedProject>() : selected.Select(ToPublic).Where(project => project != null).ToList();
            }
            set
            {
                var guids = _projects.Where(pair => value != null && value.Contains(pair.Value)).Select(pair => pair.Key).ToList();
                _projectsViewService.SelectedProjects = (_projectManagementService.Projects ?? new Garletor.ProjectApi.IProject[0])
                    .Where(project => guids.Contains(project.Guid)).ToArray();
            }
        }

        /// <summary>
        /// Reads the program's project list again, so that changes made to the projects' files show.
        /// </summary>
        public void RefreshProjects()
        {
            _projectManagementService.RefreshProjects();
        }

        private FileBasedProject ToPublic(Garletor.ProjectApi.IProject project)
        {
            if (project == null || string.IsNullOrEmpty(project.ProjectFilePath) || !System.IO.File.Exists(project.ProjectFilePath))
            {
                return null;
            }
            if (!_projects.TryGetValue(project.Guid, out var publicProject))
            {
                publicProject = new FileBasedProject(project.ProjectFilePath);
                _projects.Add(project.Guid, publicProject);
            }
            return publicProject;
        }
    }
}
