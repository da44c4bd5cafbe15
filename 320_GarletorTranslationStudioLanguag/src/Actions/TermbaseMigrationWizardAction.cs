/*
 * Starts the wizard that migrates local termbases to the cloud, after checking the network and the
 * cloud login. Execute creates one TermbaseMigration model, builds the migration operation around
 * it, and hands both to TermbaseMigrationWizardData. ConstructMigrateJob wires a chain of handlers
 * into a TermbaseMigrationJob: XDT generation, then cloud termbase creation, then content import.
 * It pairs that job with the job service and wraps the result first in telemetry, then in
 * notifications. Nothing is built if the user is offline or does not end up logged in.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.ChainOfResponsability;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Handlers;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Telemetry;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.OperationDecorators;
using ITermbaseMigrationWizardData = Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces.ITermbaseMigrationWizardData;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
    internal class TermbaseMigrationWizardAction : AbstractAction
    {
        /// <summary>
        /// Services injected by the constructor; many are passed on to the handlers, the job, the
        /// decorators and the wizard data rather than used here.
        /// </summary>
        private readonly ILogger<TermbaseMigrationWizardAction> _logger;
        private readonly IJobService _jobService;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly ITelemetryService _telemetryService;
        private readonly IFile _fileWrapper;
        private readonly IDirectory _directoryWrapper;
        private readonly IPath _pathWrapper;
        private readonly IProcessStarter _processStarter;
        private readonly INotificationShower _notificationShower;
        private readonly IStudioWindow _studioWindow;
        private readonly ILanguageCloudUriHelper _uriHelper;
        private readonly INetworkConnectivity _networkConnectivity;

        public TermbaseMigrationWizardAction(ILogger<TermbaseMigrationWizardAction> logger,
            IEventAggregator eventAggregator,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService,
            ILanguageCloudService languageCloudService,
            IApiClientBuilder apiClientBuilder,
            IJobService jobService,
            ITelemetryService telemetryservice,
            IFile fileWrapper,
            IDirectory directoryWrapper,
            IPath pathWrapper,
            IProcessStarter processStarter,
            INotificationShower notificationShower,
            IStudioWindow studioWindow,
            ILanguageCloudUriHelper uriHelper,
            INetworkConnectivity networkConnectivity)
        {
            _logger = logger;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _exceptionHandlingService = exceptionHandlingService;
            _languageCloudService = languageCloudService;
            _apiClientBuilder = apiClientBuilder;
            _jobService = jobService;
            _telemetryService = telemetryservice;
            _fileWrapper = fileWrapper;
            _directoryWrapper = directoryWrapper;
            _pathWrapper = pathWrapper;
            _processStarter = processStarter;
            _notificationShower = notificationShower;
            _studioWindow = studioWindow;
            _uriHelper = uriHelper;
            _networkConnectivity = networkConnectivity;
        }

        public override void Execute()
        {
            // Stops before any object is built when offline or not logged in; the check itself
            // shows the message or the login dialog.
            if (!CheckLanguageCloudConnection()) return;

            // The same instance is given to the job through ConstructMigrateJob and to the wizard
            // data, so both work on one shared model.
            var termbaseMigration = new TermbaseMigration { PathWrapper = _pathWrapper };

            var termbaseMigrationOperation = ConstructMigrateJob(termbaseMigration);

            var wizardData = new TermbaseMigrationWizardData(
                _logger,
                termbaseMigrationOperation,
                _exceptionHandlingService,
                _eventAggregator,
                _uriHelper,
                _apiClientBuilder,
                _processStarter,
                _pathWrapper,
                _directoryWrapper,
                termbaseMigration);

            var factory = new TermbaseMigrationWizardFactory();
            var wizard = factory.CreateWizard(wizardData);
            // Shows the wizard with the Studio window's NativeWindow as its owner.
            wizard.Show(_studioWindow.NativeWindow);
        }

        private ITermbaseMigrationOperation ConstructMigrateJob(TermbaseMigration termbaseMigration)
        {
            // One client with a one-hour timeout is shared by the create and import handlers,
            // which both take it.
            var apiClient = _apiClientBuilder
                .CreateConfigurator()
                .WithTimeout(TimeSpan.FromHours(1))
                .GetClient<ITranslationBFFService, TranslationBFFService>();

            var generateXdtFileHandler = new GenerateXdtFilesHandler(_pathWrapper, _fileWrapper, _logger);
            var createCloudTermbaseHandler = new CreateCloudTermbaseHandler(_fileWrapper,apiClient,_logger);

            // Links handlers in order: generate XDT files, then create the cloud termbase, then
            // import content. The job receives only the head, generateXdtFileHandler.
            generateXdtFileHandler.SetNext(createCloudTermbaseHandler);

            var importTermbaseContentHandler = new ImportTermbaseContentHandler(_pathWrapper,_fileWrapper,apiClient,_logger);

            createCloudTermbaseHandler.SetNext(importTermbaseContentHandler);

            var migrationJob = new TermbaseMigrationJob(termbaseMigration,
                _directoryWrapper,
                _logger,
                _studioWindow,
                generateXdtFileHandler,
                StringResources.MigratingTermbasesToCloud);

            // Pairs the job with the job service; the decorators below add behaviour around this
            // operation.
            var originalJobOperation = new TermbaseMigrationOperation(_jobService, migrationJob);
            
            var telemetryLogger = new TermbaseMigrationTelemetryService(_telemetryService);
            var telemetryDecoratedOperation = new TermbaseMigrationTelemetryDecorator(originalJobOperation, telemetryLogger);

            // The notifier is the outermost layer, so calls pass through notifications, then
            // telemetry, then the operation itself.
            return new TermbaseMigrationNotifierDecorator(telemetryDecoratedOperation,
                _notificationShower,
                _eventAggregator,
                _exceptionHandlingService,
                _uriHelper,
                _processStarter);
        }

        public bool CheckLanguageCloudConnection()
        {
            // Only Disconnected and NoInternet count as offline; any other status goes on to the
            // login check.
            var offline = _networkConnectivity.Status == ConnectivityStatus.Disconnected || _networkConnectivity.Status == ConnectivityStatus.NoInternet;

            if (offline)
            {
                _messageService.ShowInformation(StringResources.NoInternetConnectionMessage);
                return false;
            }

            // With ShowLoginDialog true the user may be prompted to log in; the returned bool
            // becomes the result, so false aborts Execute.
            return _languageCloudService.EnsureLoggedIn(new LoginInformation
            {
                ShowLoginDialog = true
            });
        }
    }
}
