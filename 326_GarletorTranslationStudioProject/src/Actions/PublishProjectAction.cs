using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    /// <summary>
    /// Publishes the project selected in the projects view to a server through the publish wizard. Enabled while the
    /// publish worker allows the selection (one project that may be published, under a licence that allows it).
    /// </summary>
    public sealed class PublishProjectAction : AbstractAction
    {
        private readonly IPublishProjectWorker _publishProjectWorker;
        private readonly IProjectsViewService _projectsViewService;

        public PublishProjectAction(IPublishProjectWorker publishProjectWorker, IProjectsViewService projectsViewService)
        {
            _publishProjectWorker = publishProjectWorker;
            _projectsViewService = projectsViewService;
        }

        protected override void OnInit()
        {
            _projectsViewService.SelectedProjectsChanged += SelectedProjectsChanged;
            UpdateEnabled();
            base.OnInit();
        }

        private void SelectedProjectsChanged(object sender, EventArgs e)
        {
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            Enabled = _publishProjectWorker.CanPublishProject(_projectsViewService.SelectedProjects);
        }

        public override void Execute()
        {
            _publishProjectWorker.PublishProject(_projectsViewService.SelectedProjects);
            UpdateEnabled();
        }
    }
}
