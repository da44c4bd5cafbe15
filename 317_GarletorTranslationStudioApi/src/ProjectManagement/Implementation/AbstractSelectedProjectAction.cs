/*
 * Base for actions on the projects selected in the projects view, enabled only while that view is
 * active and the selection is supported. OnInit hooks the window's active-view change and the
 * project service's projects and current-project changes, then hooks the selection-changed event.
 * Each handler calls UpdateAction, which sets Enabled from IsActionEnabled. Subclasses supply
 * AreProjectsSupported and may override IsActionEnabled.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Implementation
{
    public abstract class AbstractSelectedProjectAction : AbstractAction
    {
        private readonly IProjectsViewService _projectsViewService;
        private readonly IProjectManagementService _projectManagementService;
        protected readonly IStudioWindow _studioWindow;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="studioWindow">Studio desktop studio window.</param>
        /// <param name="projectManagementService">Project management services.</param>
        /// <param name="projectsViewService">Projects density grid selection services.</param>
        protected AbstractSelectedProjectAction(
            IStudioWindow studioWindow,
            IProjectManagementService projectManagementService,
            IProjectsViewService projectsViewService)
        {
            _studioWindow = studioWindow;
            _projectManagementService = projectManagementService;
            _projectsViewService = projectsViewService;
        }

        /// <summary>
        /// Reads the selection from the view service on each access; it is not cached.
        /// </summary>
        protected IProject[] Projects => _projectsViewService.SelectedProjects;
        protected abstract bool AreProjectsSupported(IProject[] projects);

        protected override void OnInit()
        {
            base.OnInit();
            _studioWindow.ActiveViewChanged += Window_ActiveViewChanged;

            _projectManagementService.ProjectsChanged += service_ProjectsChanged;
            _projectManagementService.CurrentProjectChanged += service_CurrentProjectChanged;
            // Passing false hooks the selection event without computing Enabled, so Enabled keeps
            // its prior value until one of the events fires.
            OnActiveViewChanged(false);
        }

        private void service_CurrentProjectChanged(object sender, EventArgs e)
        {
            UpdateAction();
        }

        private void service_ProjectsChanged(object sender, EventArgs e)
        {
            UpdateAction();
        }

        protected void UpdateAction()
        {
            Enabled = IsActionEnabled();
        }

        protected virtual bool IsActionEnabled()
        {
            // Any other active view, or no active view, disables the action regardless of the
            // selection.
            if (_studioWindow.ActiveView != null && _studioWindow.IsActiveView("ProjectsView"))
            {
                IProject[] selectedProjects = _projectsViewService.SelectedProjects;
                // An empty selection returns false before AreProjectsSupported runs, so subclasses
                // never receive an empty array.
                if (selectedProjects.Length == 0)
                {
                    return false;
                }

                return AreProjectsSupported(selectedProjects);
            }

            return false;
        }

        private void OnActiveViewChanged(bool updateAction)
        {
            _projectsViewService.SelectedProjectsChanged += _selectionService_SelectedProjectsChanged;
            if (updateAction)
            {
                UpdateAction();
            }
        }

        private void _selectionService_SelectedProjectsChanged(object sender, EventArgs e)
        {
            UpdateAction();
        }

        private void Window_ActiveViewChanged(object sender, EventArgs e)
        {
            // A view change recomputes Enabled at once, since IsActionEnabled depends on which
            // view is active.
            OnActiveViewChanged(true);
        }
    }
}
