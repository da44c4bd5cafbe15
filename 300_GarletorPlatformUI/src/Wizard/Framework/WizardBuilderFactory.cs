/*
 * Returns a new WizardBuilder on every call, each given the same display service, container and
 * view model factory. Callers building different wizards therefore never share collected pages,
 * header type or configuration.
 */
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Platform.UI.Wizard.Framework
{
    internal class WizardBuilderFactory : IWizardBuilderFactory
    {
        private readonly IDisplayService _displayService;
        private readonly IContainer _container;
        private readonly IWizardViewModelFactory _wizardViewModelFactory;

        public WizardBuilderFactory(IDisplayService displayService, IContainer container, IWizardViewModelFactory wizardViewModelFactory)
        {
            _displayService = displayService;
            _container = container;
            _wizardViewModelFactory = wizardViewModelFactory;
        }

        public IWizardBuilder CreateBuilder()
        {
            return new WizardBuilder(_displayService, _container, _wizardViewModelFactory);
        }
    }
}
