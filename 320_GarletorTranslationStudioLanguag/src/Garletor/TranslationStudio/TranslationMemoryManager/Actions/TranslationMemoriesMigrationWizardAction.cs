/*
 * Launches a wizard that migrates local translation memories to the cloud. Execute checks network
 * status and login, wraps the global telemetry service if one is registered, and creates a process
 * starter. It then packs these together with the injected job, exception, event, cloud, API
 * client, path and directory services into wizard data. A factory builds the wizard from that
 * data, and it is shown over the main window.
 */
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.Services;
using System;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Registers the action under id MigrateLocalTmsToCloud in the TM management category,
    /// available on any command bar site.
    /// </summary>
    [Action(Id = "MigrateLocalTmsToCloud",
        Name = "MigrateLocalTmsToCloud_Name",
        Description = "MigrateLocalTmsToCloud_Description",
        Icon = "MigrateLocalTmsToCloud",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Any,
        Category = "Category_TMManagement",
        Size = ActionSize.Medium)]
    class TranslationMemoriesMigrationWizardAction : AbstractAction
    {
        private readonly IStudio _studio;
        private readonly ILogger<TranslationMemoriesMigrationWizardAction> _logger;
        private readonly IJobService _jobService;
        private readonly IMessageService _messageService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IDirectory _directoryWrapper;
        private readonly IStudioWindow _studioWindow;
        private readonly IPath _pathWrapper;

        public TranslationMemoriesMigrationWizardAction(IStudio studio,
            ILogger<TranslationMemoriesMigrationWizardAction> logger,
            IEventAggregator eventAggregator,
            IMessageService messageService,
            IExceptionHandlingService exceptionHandlingService,
            ILanguageCloudService languageCloudService,
            IApiClientBuilder apiClientBuilder,
            IJobService jobService,
            IPath pathWrapper,
            IDirectory directoryWrapper,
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
            _directoryWrapper = directoryWrapper;
            _studioWindow = studioWindow;
            _pathWrapper = pathWrapper;
        }

        public override void Execute()
        {
            // A failed check has already informed the user, so the action just returns without
            // opening the wizard.
            if (!CheckLanguageCloudConnection())
            {
                return;
            }

            // Telemetry is optional: when the global context has no ITelemetryService, this stays
            // null and the wizard data receives null.
            ITranslationMemoriesMigrationTelemetryService telemetryService = null;
            if (GlobalServices.Context.TryGetService(out ITelemetryService telemetryServiceInterface))
            {
                telemetryService = new TranslationMemoriesMigrationTelemetryService(telemetryServiceInterface);
            }

            // Created here rather than injected, unlike the other dependencies passed to the
            // wizard data.
            IProcessStarter processStarter = new ProcessStarter();
            var wizardData = new TranslationMemoryMigrationWizardData(_logger,
              _jobService, _exceptionHandlingService, _eventAggregator, telemetryService, _languageCloudService, _apiClientBuilder, processStarter, _pathWrapper, _directoryWrapper);

            var wizardFactory = new TranslationMemoryMigrationWizardFactory();
            var wizard = wizardFactory.CreateWizard(wizardData);
            // The main window's native handle makes it the owner of the wizard window.
            wizard.Show(_studioWindow.NativeWindow);
        }

        private bool CheckLanguageCloudConnection()
        {
            // True when the status is None or GarletorStudioServerUnreachable, meaning there is no
            // usable connection, so the user gets an information message and the method returns
            // false.
            var hasInternetConnection = _studio.NetworkConnectivity.Status == ConnectivityStatus.None || _studio.NetworkConnectivity.Status == ConnectivityStatus.GarletorStudioServerUnreachable;
            if (hasInternetConnection)
            {
                _messageService.ShowInformation(StringResources.NoInternetConnectionMessage);
                return false;
            }

            // May show login and subscription dialogs; the subscription is checked but the quota
            // check is skipped, and the returned value decides whether Execute continues.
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
