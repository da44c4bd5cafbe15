/*
 * Creates the wizard window view model from the help, message and exception-handling services it
 * received, plus telemetry wrapped in a WizardTelemetryTracker.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Platform.UI.Wizard.Framework
{
    internal class WizardViewModelFactory : IWizardViewModelFactory
    {
        private readonly IHelpService _helpService;
        private readonly ITelemetryService _telemetryService;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public WizardViewModelFactory(IHelpService helpService, ITelemetryService telemetryService, IMessageService messageService, IExceptionHandlingService exceptionHandlingService)
        {
            _helpService = helpService;
            _telemetryService = telemetryService;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
        }

        /// <summary>
        /// Every call builds a new view model and a new tracker, so each wizard built gets its own
        /// window view model and tracker even though the services are the same.
        /// </summary>
        public IWizardWindowViewModel CreateWizardViewModel()
        {
            return new WizardWindowViewModel(
                _helpService,
                new WizardTelemetryTracker(_telemetryService),
                _messageService,
                _exceptionHandlingService);
        }
    }
}
