/*
 * Starts the wizard that migrates local translation memories to the cloud, after a network and
 * login check. Execute puts the injected services, an optional telemetry service and a new
 * ProcessStarter into TranslationMemoryMigrationWizardData. It then creates the wizard through its
 * factory and shows it on the Studio window. This action builds no migration operation itself; the
 * job service is handed to the wizard data.
 */
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.LanguageCloud.Notifications;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry;
using ITranslationMemoryMigrationWizardData = Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.ITranslationMemoryMigrationWizardData;

namespace Garletor.TranslationStudio.LanguageCloud.Actions
{
	internal class TranslationMemoriesMigrationWizardAction : AbstractAction
	{
		/// <summary>
		/// Injected services, nearly all passed straight into the wizard data.
		/// </summary>
		private readonly ILogger<TranslationMemoriesMigrationWizardAction> _logger;
		private readonly IJobService _jobService;
		private readonly IMessageService _messageService;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IEventAggregator _eventAggregator;
		private readonly ILanguageCloudService _languageCloudService;
		private readonly IApiClientBuilder _apiClientBuilder;
		private readonly IDirectory _directoryWrapper;
		private readonly IStudioWindow _studioWindow;
		private readonly ILanguageCloudUriHelper _uriHelper;
		private readonly INotificationShower _notificationShower;
		private readonly INetworkConnectivity _networkConnectivity;
		private readonly IPath _pathWrapper;
		public TranslationMemoriesMigrationWizardAction(ILogger<TranslationMemoriesMigrationWizardAction> logger,
			IEventAggregator eventAggregator,
			IMessageService messageService,
			IExceptionHandlingService exceptionHandlingService,
			ILanguageCloudService languageCloudService,
			IApiClientBuilder apiClientBuilder,
			IJobService jobService,
			IPath pathWrapper,
			IDirectory directoryWrapper,
			IStudioWindow studioWindow,
			ILanguageCloudUriHelper uriHelper,
			INotificationShower notificationShower,
			INetworkConnectivity networkConnectivity)
		{
			_logger = logger;
			_eventAggregator = eventAggregator;
			_messageService = messageService;
			_exceptionHandlingService = exceptionHandlingService;
			_languageCloudService = languageCloudService;
			_apiClientBuilder = apiClientBuilder;
			_jobService = jobService;
			_directoryWrapper = directoryWrapper;
			_studioWindow = studioWindow;
			_uriHelper = uriHelper;
			_notificationShower = notificationShower;
			_networkConnectivity = networkConnectivity;
			_pathWrapper = pathWrapper;
		}

		public override void Execute()
		{
			// Returns without building anything when offline or not logged in.
			if (!CheckLanguageCloudConnection()) return;

			// Stays null when no ITelemetryService is registered in GlobalServices.Context, and
			// the wizard data then receives null.
			ITranslationMemoriesMigrationTelemetryService telemetryService = null;
			if (GlobalServices.Context.TryGetService<ITelemetryService>(out var studioTelemetryService))
			{
				telemetryService = new TranslationMemoriesMigrationTelemetryService(studioTelemetryService);
			}

			// A fresh ProcessStarter is created on each Execute rather than being injected.
			IProcessStarter processStarter = new ProcessStarter();
			var wizardData = new TranslationMemoryMigrationWizardData(
				_logger,
				_jobService,
				_exceptionHandlingService,
				_eventAggregator,
				telemetryService,
				_apiClientBuilder,
				processStarter,
				_pathWrapper,
				_directoryWrapper,
				_uriHelper,
				_notificationShower);

			// The factory builds the wizard from the data, and the wizard is shown with the Studio
			// window's NativeWindow as its owner.
			var wizard = new TranslationMemoryMigrationWizardFactory().CreateWizard(wizardData);
			wizard.Show(_studioWindow.NativeWindow);
		}

		private bool CheckLanguageCloudConnection()
		{
			// Disconnected or NoInternet shows the no-internet message and returns false; other
			// statuses fall through to the login check.
			var offline = _networkConnectivity.Status == ConnectivityStatus.Disconnected || _networkConnectivity.Status == ConnectivityStatus.NoInternet;

			if (offline)
			{
				_messageService.ShowInformation(StringResources.NoInternetConnectionMessage);
				return false;
			}

			// May show a login dialog; its bool result decides whether Execute continues.
			return _languageCloudService.EnsureLoggedIn(new LoginInformation
			{
				ShowLoginDialog = true
			});
		}
	}
}
