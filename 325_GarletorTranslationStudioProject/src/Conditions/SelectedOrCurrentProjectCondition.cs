/*
 * True when there is at least one project to act on. The projects come from the projects view
 * selection or, if nothing is selected, from the current project. The condition listens for
 * active-view and current-project changes, and follows selection changes only while the projects
 * view is active. Each of these handlers calls UpdateValue. Subclasses narrow the result by
 * overriding AreProjectsSupported.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Conditions
{
    public class SelectedOrCurrentProjectCondition : AbstractCondition
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IProjectsViewService _projectsViewService;

        public SelectedOrCurrentProjectCondition(IStudioWindow studioWindow, IProjectManagementService projectManagementService, IProjectsViewService projectsViewService)
        {
            _studioWindow = studioWindow;
            _projectManagementService = projectManagementService;
            _projectsViewService = projectsViewService;

            _studioWindow.ActiveViewChanged += Window_ActiveViewChanged;
            _projectManagementService.CurrentProjectChanged += ProjectManagementServiceService_CurrentProjectChanged;
        }

        private void UpdateActiveView()
        {
            // Removing the handler first keeps at most one attached however often the view
            // changes. It also leaves the handler detached when another view becomes active.
            _projectsViewService.SelectedProjectsChanged -= _selectionService_SelectedProjectsChanged;

            if (_studioWindow.ActiveView != null && _studioWindow.IsActiveView("ProjectsView"))
            {
                _projectsViewService.SelectedProjectsChanged += _selectionService_SelectedProjectsChanged;
            }
        }

        private void _selectionService_SelectedProjectsChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        protected override bool GetValue()
        {
            var projects = Projects;
            return projects != null && projects.Length != 0 && AreProjectsSupported(projects);
        }

        /// <summary>
        /// A non-empty selection wins over the current project. With no selection and no current
        /// project the result is an empty array, which GetValue treats as false.
        /// </summary>
        public IProject[] Projects
        {
            get
            {
                if (_projectsViewService.SelectedProjects.Any())
                {
                    return _projectsViewService.SelectedProjects;
                }

                if (_projectManagementService.CurrentProject == null)
                {
                    return new IProject[0];
                }
                return new[] { _projectManagementService.CurrentProject };
            }
        }

        /// <summary>
        /// Accepts any non-empty set of projects. Override it to restrict which projects count.
        /// </summary>
        protected virtual bool AreProjectsSupported(IProject[] projects)
        {
            return true;
        }

        private void ProjectManagementServiceService_CurrentProjectChanged(object sender, EventArgs e)
        {
            // The field is assigned in the constructor and Projects dereferences it, so the
            // value is recomputed on every current-project change, in any view.
            if (_projectsViewService != null)
            {
                UpdateValue();
            }
        }

        private void Window_ActiveViewChanged(object sender, EventArgs e)
        {
            UpdateActiveView();
            UpdateValue();
        }
    }
}
