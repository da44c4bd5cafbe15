/*
 * Keeps the wizard builder factory and server project service and passes them to a new
 * CreateReturnPackageWizardFactory on each Build call.
 */
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    public class CreateReturnPackageWizardFactoryBuilder : ICreateReturnPackageWizardFactoryBuilder
    {
		private readonly IWizardBuilderFactory _wizardBuilderFactory;
		private readonly IServerProjectService _serverProjectService;

        public CreateReturnPackageWizardFactoryBuilder(
			IWizardBuilderFactory wizardBuilderFactory,
			IServerProjectService serverProjectService)
        {
			_wizardBuilderFactory = wizardBuilderFactory;
			_serverProjectService = serverProjectService;
		}

        /// <summary>
        /// A fresh factory per call means each wizard's stored wizard and data fields are separate
        /// from any other's.
        /// </summary>
        public ICreateReturnPackageWizardFactory Build()
        {
			return new CreateReturnPackageWizardFactory(_wizardBuilderFactory, _serverProjectService);
		}
    }
}
