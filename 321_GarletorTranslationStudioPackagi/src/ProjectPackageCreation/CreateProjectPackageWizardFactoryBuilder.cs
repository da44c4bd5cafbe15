/*
 * Hands out CreateProjectPackageWizardFactory instances. It keeps the server project service it
 * was given and passes it to a new factory on every Build call, so each factory holds its own
 * wizard state.
 */
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation
{
    public class CreateProjectPackageWizardFactoryBuilder : ICreateProjectPackageWizardFactoryBuilder
    {
        private readonly IServerProjectService _serverProjectService;

        public CreateProjectPackageWizardFactoryBuilder(IServerProjectService serverProjectService)
        {
            _serverProjectService = serverProjectService;
        }

        public ICreateProjectPackageWizardFactory Build()
        {
            return new CreateProjectPackageWizardFactory(_serverProjectService);
        }
    }
}
