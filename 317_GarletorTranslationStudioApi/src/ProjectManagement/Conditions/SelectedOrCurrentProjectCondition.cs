/*
 * Reports true when there are projects to act on: the projects selected in the Projects view if
 * any, otherwise the current project. AreProjectsSupported must also accept them. The constructor
 * subscribes to the window's active-view change and the current-project change. Each active-view
 * change rewires the selected-projects subscription, so selection changes only update the value
 * while the Projects view is active, and then recomputes the value.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Conditions
{
    /// <summary>
    /// Condition that is satisfied if current project exists or the Projects view has selected projects.
    /// </summary>
    public class SelectedOrCurrentProjectCondition : AbstractCondition
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IProjectsViewService _projectsViewService;
        
     
        public SelectedOrCurrentProjectCondition(IStudioWindow studioWindow, IProjectManagementService  projectManagementService, IProjectsViewService projectsViewService)
        {
            _studioWindow = studioWindow;
            _projectManagementService = projectManagementService;
            _projectsViewService = projectsViewService;

            _studioWindow.ActiveViewChanged += Window_ActiveViewChanged;
            _projectManagementService.CurrentProjectChanged += ProjectManagementServiceService_CurrentProjectChanged;
        }

        private void UpdateActiveView()
        {
            // Removing first keeps the handler from being attached twice when the Projects view
            // becomes active again.
            _projectsViewService.SelectedProjectsChanged -= _selectionService_SelectedProjectsChanged;

            if (_studioWindow.ActiveView != null)
            {
                if (_studioWindow.IsActiveView("ProjectsView"))
                {
                    _projectsViewService.SelectedProjectsChanged += _selectionService_SelectedProjectsChanged;
                }
            }
        }

        private void _selectionService_SelectedProjectsChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            var projects = Projects;

            // AreProjectsSupported is reached only with a non-empty array.
            return projects != null && projects.Length > 0 && AreProjectsSupported(projects);
        }

        /// <summary>
        /// Gets selected or current project
        /// </summary>
        public IProject[] Projects { get {
                // Selected projects win over the current one. For example, with two selected
                // projects and a different current project, the two selected ones are returned and
                // the current one is ignored.
                if (_projectsViewService.SelectedProjects.Any())
                {
                    return _projectsViewService.SelectedProjects;
                }

                if (_projectManagementService.CurrentProject == null)
                {
                    // An empty array rather than null, so GetValue fails its Length check and
                    // returns false.
                    return new IProject[] {};
                }

                return new[] { _projectManagementService.CurrentProject };
            }
        }
        
        protected virtual bool AreProjectsSupported(IProject[] projects)
        {
            return true;
        }

        private void ProjectManagementServiceService_CurrentProjectChanged(object sender, EventArgs e)
        {
            // The constructor stores the given service, so this branch runs only when it was
            // passed in, since Projects would fail without it.
            if (_projectsViewService != null)
            {
                UpdateValue();
            }
        }
        
        void Window_ActiveViewChanged(object sender, EventArgs e)
        {
            UpdateActiveView();

            UpdateValue();
        }
    }
}
