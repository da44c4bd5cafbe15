/*
 * Wizard backend that ignores the wizard's shared data and, in ExecuteFinish, resumes the server
 * manager's synchronization thread through the server project service.
 */
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    public class CreatePackageWizardService : AbstractWizardBackendService, ICreatePackageWizardService
    {
        private readonly IServerProjectService _serverProjectService;

        public CreatePackageWizardService(IServerProjectService serverProjectService)
        {
            _serverProjectService = serverProjectService;
        }

        public override void SetSharedData(ISharedWizardData data)
        {
        }

        public override void ExecuteFinish()
        {
            _serverProjectService.CommuteServerManager.ResumeSynchronizationThread();
        }
    }
}
