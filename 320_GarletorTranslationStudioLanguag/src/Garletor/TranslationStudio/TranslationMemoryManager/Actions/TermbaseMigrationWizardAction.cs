/*
 * Launches a wizard that migrates local termbases to the cloud. Execute first checks network
 * status and login, then builds the migration operation and hands it, together with the
 * TermbaseMigration model, to the wizard shown over the main window. The operation is a chain of
 * three handlers (generate XDT files, create the cloud termbase, import its content) run by a job,
 * wrapped first in a telemetry decorator and then in a notifier decorator. The same
 * TermbaseMigration instance goes to both the job and the wizard data, so both work on one shared
 * model.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Handlers;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.OperationDecorators;
using Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Telemetry;
using System;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Registers the action under id MigrateTbsToCloud in the TM management category, available on
    /// any command bar site.
    /// </summary>
    [Action(Id = "MigrateTbsToCloud",
        Name = "MigrateLocalTbsToCloud_Name",
        Description = "MigrateLocalTbsToCloud_Description",
        Icon = "MigrateLocalTbsToCloudIcon",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Any,
        Category = "Category_TMManagement",
        Size = ActionSize.Medium)]
    class TermbaseMigrationWizardAction : AbstractAction
    {
        private readonly IStudio _studio;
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

        public TermbaseMigrationWizardAction(IStudio studio,
            ILogger<TermbaseMigrationWizardAction> logger,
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
            IStudioWindow studioWindow)
        {
            _studio = studio;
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
        }

        public override void Execute()
        {
            // The check already shows its own message or dialogs, so a failure simply ends the
            // action without opening the wizard.
            if (!CheckLanguageCloudConnection())
            {
                return;
            }

            // Only PathWrapper is set here; this instance is shared by the job built in
            // ConstructMigrateJob and by the wizard data.
            var termbaseMigration = new TermbaseMigration
            {
                PathWrapper = _pathWrapper,
            };

            // Must be built before the wizard data, which takes the finished operation as an
            // argument.
            var operation = ConstructMigrateJob(termbaseMigration);
            var termbaseMigrationWizardData = new TermbaseMigrationWizardData(_logger,
              operation, _exceptionHandlingService, _eventAggregator, _languageCloudService, _apiClientBuilder, _processStarter, _pathWrapper, _directoryWrapper, termbaseMigration);
            var wizardFactory = new TermbaseMigrationWizardFactory();
            var wizard = wizardFactory.CreateWizard(termbaseMigrationWizardData);
            // Passing the main window's native handle makes it the owner of the wizard window.
            wizard.Show(_studioWindow.NativeWindow);
        }

        private ITermbaseMigrationOperation ConstructMigrateJob(TermbaseMigration termbaseMigration)
        {
            // The client targets the currently selected account, and its one-hour timeout applies
            // to every call the create and import handlers make through it.
            var apiClientService = _apiClientBuilder.Build<TranslationBFFService>(
                AuthorizationHandler.MachineTranslationOnly,
                new MultiTenantInfo(_languageCloudService.ApiContext, _languageCloudService.SelectedAccount.Id),
                timeOut: TimeSpan.FromHours(1));

            //chain of responsibility
            var generateXdtFilesHandler = new GenerateXdtFilesHandler(_pathWrapper, _fileWrapper, _logger);
            var createCloudTermbaseHandler = new CreateCloudTermbaseHandler(_fileWrapper, apiClientService, _logger);
            // The job receives only the first handler, so these SetNext calls alone fix the order:
            // XDT generation, then cloud termbase creation, then content import.
            generateXdtFilesHandler.SetNext(createCloudTermbaseHandler);
            var importTermbaseContentHandler = new ImportTermbaseContentHandler(_pathWrapper, _fileWrapper, apiClientService, _logger);
            createCloudTermbaseHandler.SetNext(importTermbaseContentHandler);

            // The job receives the head of the chain plus the shared model and a progress title.
            var termbaseMigrationJob = new TermbaseMigrationJob(termbaseMigration, _directoryWrapper, _logger, _studio, generateXdtFilesHandler, StringResources.MigratingTermbasesToCloud);
            var termbaseMigrationOperation = new TermbaseMigrationOperation(_jobService, termbaseMigrationJob);
            var telemetryService = new TermbaseMigrationTelemetryService(_telemetryService);
            // Telemetry wraps the raw operation, and the notifier below wraps telemetry, so the
            // notifier is the outermost layer the wizard calls.
            var telemetryDecorator = new TermbaseMigrationTelemetryDecorator(termbaseMigrationOperation, telemetryService);
            var notifierDecorator = new TermbaseMigrationNotifierDecorator(telemetryDecorator, _notificationShower, _eventAggregator, _exceptionHandlingService, new LanguageCloudUriHelper(_languageCloudService), _processStarter);

            return notifierDecorator;
        }

        public bool CheckLanguageCloudConnection()
        {
            // True when the status is None or GarletorStudioServerUnreachable, meaning there is no
            // usable connection; in that case the user gets an information message and the check
            // fails.
            var hasInternetConnection = _studio.NetworkConnectivity.Status == ConnectivityStatus.None || _studio.NetworkConnectivity.Status == ConnectivityStatus.GarletorStudioServerUnreachable;
            if (hasInternetConnection)
            {
                _messageService.ShowInformation(StringResources.NoInternetConnectionMessage);
                return false;
            }

            // Login and subscription dialogs may be shown, the subscription is checked and the
            // quota check is skipped; the result decides whether the wizard opens.
            return _languageCloudService.EnsureLoggedIn(new BestMatchServiceStudioIntegration.Common.Utils.LoginInformation()
            {
                SkipSubscriptionCheck = false,
                ShowSubscriptionDialog = true,
                ShowLoginDialog = true,
                SkipQuotaCheck = true
            });
        }
    }
}
