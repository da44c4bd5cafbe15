using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Core.Settings;
using System;
using Garletor.ProjectApi;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    /// <summary>
    /// A view part showing basic properties for the currently selected project.
    /// </summary>
    internal class ProjectAttributesViewPart : AbstractViewPart
    {
        private readonly IProjectsViewService _service;
        private ProjectAttributesViewPartControl _control;
        /// <summary>
        /// Its sync-complete event is hooked in OnInit and unhooked in OnRemove, so the part
        /// refreshes after a server sync.
        /// </summary>
        private readonly IServerProjectService _serverProjectService;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="projectsViewService">Provides a way for view parts to access the list of currently selected projects.</param>
        public ProjectAttributesViewPart(IServerProjectService serverProjectService, IProjectsViewService projectsViewService)
        {
            _serverProjectService = serverProjectService;
            _service = projectsViewService;
            // Creates the control at construction, so _control is never null in UpdateDetails or
            // the event handlers.
            GetControl();
        }

        protected override void OnInit(ISettingsGroup settings)
        {
            base.OnInit(settings);
            // Reuses the selection-change handler, so a finished server sync re-reads the project
            // the same way a new selection does.
            _serverProjectService.CommuteServerManager.SyncComplete += _service_SelectedProjectsChanged;
        }
        public override bool OnRemove()
        {
            // Must match the subscription in OnInit; otherwise the server manager keeps a
            // reference to a removed part.
            _serverProjectService.CommuteServerManager.SyncComplete -= _service_SelectedProjectsChanged;
            return true;
        }

        /// <summary>
        /// Gets the control for the viewpart. We only use one control, so we check if the control is instantiated and if not, create a new control and return that.
        /// If already instantiated we just return the control
        /// </summary>
        /// <returns>The control for this view part. The platform will host it for us, and display it when the view is selected</returns>
        public override IInternalUIControl GetControl()
        {
            if (_control != null) return _control;
    
            _control = new ProjectAttributesViewPartControl();

            // SelectedProjectsChanged is never unsubscribed in OnRemove.
            _service.SelectedProjectsChanged += _service_SelectedProjectsChanged;
            UpdateDetails();

            return _control;
        }

        /// <summary>
        /// Refreshes the part.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            UpdateDetails();
        }

        private void UpdateDetails()
        {
            // get current available projects
            var projects = _service.SelectedProjects;

            // Details show only for exactly one selected project; zero or several selections clear
            // the control.
            if (projects.Length == 1)
            {
                // display the project details
                _control.Project = projects[0];
                // All server project types, including older and deleted variants, show as custom
                // fields rather than attributes.
                var isGSProject = (projects[0].ProjectType == ProjectType.ServerSetting
                    || projects[0].ProjectType == ProjectType.ServerProject
                     || projects[0].ProjectType == ProjectType.ServerProject_OlderVersion
                    || projects[0].ProjectType == ProjectType.ServerProject_OlderVersion_delete
                    || projects[0].ProjectType == ProjectType.ServerSetting_delete);

                Title = isGSProject ? StringResources.ProjectsView_CustomFieldsViewPart_Name : StringResources.ProjectsView_ProjectAttributesViewPart_Name;
                Description = isGSProject ? StringResources.ProjectsView_CustomFieldsViewPart_Description : StringResources.ProjectsView_ProjectAttributesViewPart_Description;
            }
            else
            {
                // otherwise clear it
                _control.Project = null;
            }
        }

        private void _service_SelectedProjectsChanged(object sender, EventArgs e)
        {
            // Sync completion may be raised off the UI thread, so the update is marshalled to the
            // control's thread before it is touched.
            if(_control.InvokeRequired)
                _control.Invoke(new Action(() => UpdateDetails()));
            else
                UpdateDetails();
        }
    }
}
