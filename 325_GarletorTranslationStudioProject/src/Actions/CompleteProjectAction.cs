using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Implementation;
using Garletor.TranslationStudio.ProjectManagement.Helpers.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement.Actions
{
    /// <summary>
    /// Completes the project selected in the projects view, through the complete project executer (one project, which
    /// allows the complete project operation).
    /// </summary>
    internal class CompleteProjectAction : AbstractSelectedProjectAction
    {
        private readonly ICompleteProjectExecuter _completeProjectExecuter;

        public CompleteProjectAction(IStudioWindow studioWindow, IProjectManagementService projectManagementService,
            IProjectsViewService projectsViewService, ICompleteProjectExecuter completeProjectExecuter)
            : base(studioWindow, projectManagementService, projectsViewService)
        {
            _completeProjectExecuter = completeProjectExecuter;
        }

        public override void Execute()
        {
            _completeProjectExecuter.CompleteProject(Projects);
            // The completed project no longer allows completing.
            UpdateAction();
        }

        protected override bool AreProjectsSupported(IProject[] projects)
        {
            return _completeProjectExecuter.CanCompleteProject(projects);
        }
    }
}
