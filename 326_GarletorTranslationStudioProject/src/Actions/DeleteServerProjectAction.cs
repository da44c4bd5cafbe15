using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Actions
{
    /// <summary>
    /// Deletes the project selected in the projects view from its server; the project stays on this computer as a
    /// local project. Enabled while one published project, not disabled, is selected.
    /// </summary>
    public sealed class DeleteServerProjectAction : AbstractAction
    {
        private readonly IUnpublishProjectWorker _unpublishProjectWorker;
        private readonly IProjectsViewService _projectsViewService;

        public DeleteServerProjectAction(IUnpublishProjectWorker unpublishProjectWorker, IProjectsViewService projectsViewService)
        {
            _unpublishProjectWorker = unpublishProjectWorker;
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
            Enabled = _unpublishProjectWorker.CanUnpublishProject(_projectsViewService.SelectedProjects);
        }

        public override void Execute()
        {
            _unpublishProjectWorker.UnpublishProject(_projectsViewService.SelectedProjects);
            UpdateEnabled();
        }
    }
}
