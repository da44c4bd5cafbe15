/*
 * Shows the history of a project in a control that is built on first use and then follows the
 * project selection. GetControl creates the control, subscribes to selection changes and fills the
 * control. After that, Refresh and every selection-change event call UpdateDetails, which reads
 * the current selection each time. GetControl must run before Refresh, because UpdateDetails
 * writes to the control.
 */
using System;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    class ProjectTaskHistoryViewPart : AbstractViewPart
    {
        private readonly IProjectsViewService _service;
        private ProjectTaskHistoryViewPartControl _control;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILanguageCloudUriHelper _uriHelper;

        public ProjectTaskHistoryViewPart(ILanguageCloudService languageCloudService, ILanguageCloudUriHelper uriHelper, IProjectsViewService projectsViewService)
        {
            _languageCloudService = languageCloudService;
            _uriHelper = uriHelper;
            _service = projectsViewService;
        }

        public override IInternalUIControl GetControl()
        {
            // The control is created and the event is subscribed only once, so later calls return
            // the same control and add no duplicate handler.
            if (_control is null)
            {
                _control = new ProjectTaskHistoryViewPartControl(_languageCloudService, new ProjectTaskHistoryViewPartControlHelper(), _uriHelper);
                _service.SelectedProjectsChanged += _service_SelectedProjectsChanged;
                UpdateDetails();
            }
            return _control;
        }

        public override void Refresh()
        {
            base.Refresh();
            UpdateDetails();
        }

        private void UpdateDetails()
        {
            IProject[] selectedProjects = _service.SelectedProjects;
            // A project is shown only when exactly one is selected. With zero or several selected,
            // for example three, the control gets null and shows no project.
            _control.Project = selectedProjects.Length == 1 ? selectedProjects[0] : null;
        }

        private void _service_SelectedProjectsChanged(object sender, EventArgs e)
        {
            UpdateDetails();
        }
    }
}
