/*
 * Wires the cloud-project features into the dependency container. Initialize registers windows,
 * settings-page strategies, workers, conditions, notifiers, file handlers and assembly-scanned
 * commands and actions. MinimumAPIFunctionality registers only a reduced subscription notifier
 * plus the shared set. Both paths go through RegisterCommon, which supplies device identification,
 * encryption, repositories and the subscription cache and license. Several services are built by
 * factory lambdas that pull their dependencies from the same container when resolved.
 * StartServices relies on registration having happened, since it resolves the push-synchronization
 * service from the filled container.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.Helpers;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Services;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views;
using Garletor.BestMatchServiceStudioIntegration.Common.UI;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Bilingual.GarletorXliff;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.Interfaces.Timers;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Files.Actions;
using Garletor.TranslationStudio.LanguageCloud.Actions;
using Garletor.TranslationStudio.LanguageCloud.Actions.Conditions;
using Garletor.TranslationStudio.LanguageCloud.Builders;
using Garletor.TranslationStudio.LanguageCloud.CompleteTask;
using Garletor.TranslationStudio.LanguageCloud.Common;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Connectivity;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Resources;
using Garletor.TranslationStudio.LanguageCloud.Notifications;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings;
using Garletor.TranslationStudio.LanguageCloud.ReleaseTask;
using Garletor.TranslationStudio.LanguageCloud.Services;
using Garletor.TranslationStudio.LanguageCloud.SmartHelp;
using Garletor.TranslationStudio.LanguageCloud.SmartHelp.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.Statistics;
using Garletor.TranslationStudio.LanguageCloud.Subscription;
using Garletor.TranslationStudio.LanguageCloud.Subscription.Data;
using Garletor.TranslationStudio.LanguageCloud.Synchronization;
using MideLix.PushNotificationProvider;

namespace Garletor.TranslationStudio.LanguageCloud
{
	/// <summary>
	/// Kept out of coverage measurement; the class only registers types and has no branching logic
	/// of its own.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class LanguageCloudModule : IModule
	{
		/// <summary>
		/// Registers the full feature set in one pass over a single container, calling
		/// RegisterCommon partway through for the shared subscription and device services.
		/// </summary>
		public void Initialize(IContainer container)
		{
			var assemblyOfCurrentType = typeof(LanguageCloudModule).Assembly;
			// Named through the login view model factory: naming the WPF window would stop this method where WPF can't load.
			var bestMatchUiAssembly = typeof(LoginViewModelFactory).Assembly;

			// Scans this module's own assembly for windows, then the assembly holding the login
			// view model factory, so windows defined beside the login types are registered too.
			container.AutoRegisterWindows(this);
			container.AutoRegisterWindows(bestMatchUiAssembly);

			#region Settings Page Strategy
			// The three strategies below are the same class with a different
			// disabled-for-cloud-projects message. Each is a singleton, so its factory runs at
			// most once and keeps the URI helper resolved at that first call.
			container.Register<IVerificationSettingsPageStrategy>(() => new LanguageCloudPageSettingsStrategy(container.GetInstance<ILanguageCloudUriHelper>(), StringResources.VerificationSettingsDisabledForLcProjectsMessage), Lifestyle.Singleton);
			container.Register<ITqaSettingsPageStrategy>(() => new LanguageCloudPageSettingsStrategy(container.GetInstance<ILanguageCloudUriHelper>(), StringResources.TqaSettingsDisabledForLcProjectsMessage), Lifestyle.Singleton);
			container.Register<ITranslationMemoryUpdateTaskSettingsPageStrategy>(() => new LanguageCloudPageSettingsStrategy(container.GetInstance<ILanguageCloudUriHelper>(), StringResources.TmUpdateSettingsDisabledForLcProjectsMessage), Lifestyle.Singleton);
			#endregion

			// The connection checker and watcher are registered by the program's bootstrapper (157), one of each.

			container.Register<ILanguageCloudTaskImporterBuilder, LanguageCloudTaskImporterBuilder>();
			container.Register<ILanguageCloudProjectIntegratorBuilder, LanguageCloudProjectIntegratorBuilder>(Lifestyle.Transient);

			// Each RegisterAll call takes implementations from this module's assembly, so a new
			// processor or startup action class defined here needs no edit in this method.
			container.RegisterAll<ICommandLineProcessor>(assemblyOfCurrentType);
			container.RegisterAll<IStudioStartupAction>(assemblyOfCurrentType);
			container.RegisterAll<ISplashProjectAction>(assemblyOfCurrentType);

			container.Register<ISelectedFileForReleaseTaskCondition, SelectedFileForReleaseTaskCondition>(Lifestyle.Transient);
			container.Register<ISelectedTaskForReleaseTaskCondition, SelectedTaskForReleaseTaskCondition>(Lifestyle.Transient);

			container.Register<ICloseFilesOpenedInEditorCommand, CloseFilesOpenedInEditorCommand>(Lifestyle.Transient);
			// Built by hand so the static LogProvider logger provider can be passed alongside
			// container-resolved services; being transient, each resolution makes a new client and
			// calls GetLoggerProvider again.
			container.Register<ISignalRClient>(() => new SignalRClient(
				container.GetInstance<ILogger<SignalRClient>>(),
				container.GetInstance<ILoggerFactory>(),
				LogProvider.GetLoggerProvider(),
				container.GetInstance<ITelemetryService>()
				), Lifestyle.Transient);
			container.Register<ISignalRSynchronizationService, SignalRSynchronizationService>(Lifestyle.Transient);
			container.Register<ILanguageCloudProjectDeletedService, LanguageCloudProjectDeletedService>(Lifestyle.Transient);

			// Initialize registers the full notifier here, while MinimumAPIFunctionality registers
			// SubscriptionNotifierApi for the same interface instead.
			container.Register<ISubscriptionNotifier, SubscriptionNotifier>(Lifestyle.Transient);
			container.Register<IAuthorizationService, AuthorizationService>();
			container.Register<ILoginGeneratorsHelper, LoginGeneratorsHelper>();
			container.Register<ILoginViewModelFactory, LoginViewModelFactory>();

			// Commands and menu-bar commands found in the assembly are registered as transient, so
			// each resolution yields fresh command objects; separators use RegisterAll without an
			// explicit lifestyle.
			container.RegisterAll<IManagerCommand>(assemblyOfCurrentType, Lifestyle.Transient);
			container.RegisterAll<IManagerFileMenuBarCommand>(assemblyOfCurrentType, Lifestyle.Transient);
			container.RegisterAll<IPluginSeparator>(assemblyOfCurrentType);
			container.Register<IConfirmationStatisticsParser, ConfirmationStatisticsParser>(Lifestyle.Transient);
			container.Register<ITokensProvider, TokensProvider>(Lifestyle.Transient);
			container.Register<IBcmConverter, BcmConverter>(Lifestyle.Transient);
			container.Register<ICyclicRedundacyChecker, CyclicRedundacyChecker>(Lifestyle.Transient);
			container.Register<ITaskHandler, TaskHandler>(Lifestyle.Transient);
			// FilesHandler is built by hand because it takes a CloudExceptionParser created here
			// rather than resolved; the lambda runs on each resolution, so every handler gets its
			// own parser.
			container.Register<IFilesHandler>(() =>
			{
				var loggerForFilesHandler = container.GetInstance<ILogger<FilesHandler>>();
				// The parser shares the handler's logger, so its messages appear under the
				// FilesHandler logging category.
				CloudExceptionParser exceptionParser = new(loggerForFilesHandler);

				// ILanguageCloudProjectUserDetailsUpdater and ISourceFileHandler are registered
				// further down; that works because these GetInstance calls run only when the
				// lambda is invoked, not while this method registers.
				return new FilesHandler(loggerForFilesHandler,
						container.GetInstance<IDownloadTaskFileOperationNotifier>(),
						container.GetInstance<IApiContext>(),
						container.GetInstance<IBcmConverter>(),
						container.GetInstance<IFile>(),
						exceptionParser,
						container.GetInstance<ICyclicRedundacyChecker>(),
						container.GetInstance<ICultureMetadataManager>(),
						container.GetInstance<ILanguageCloudProjectUserDetailsUpdater>(),
						container.GetInstance<ISourceFileHandler>(),
						container.GetInstance<IStudioWindow>(),
						container.GetInstance<ITimerWrapperFactory>(),
						container.GetInstance<IEventAggregator>());
			}, Lifestyle.Transient);

			// Adds the shared device, encryption, repository and subscription registrations, the
			// same set MinimumAPIFunctionality uses.
			RegisterCommon(container);

			container.Register<ICloudProjectsDownloader, CloudProjectsDownloader>(Lifestyle.Transient);
			container.Register<ICloudProjectOperationProvider, CloudProjectOperationProvider>(Lifestyle.Transient);
			container.Register<ICompleteTaskWorker, CompleteTaskWorker>(Lifestyle.Transient);
			container.Register<ISelectedFileForCompleteTaskCondition, SelectedFileForCompleteTaskCondition>(Lifestyle.Transient);
			container.Register<ISelectedTasksForCompleteTasksCondition, SelectedTasksForCompleteTasksCondition>(Lifestyle.Transient);
			container.Register<ISelectedFilesForDownloadCondition, SelectedFilesForDownloadCondition>(Lifestyle.Transient);
			container.Register<IReleaseTaskWorker, ReleaseTaskWorker>(Lifestyle.Transient);
			container.Register<ITaskManagementService, TaskManagementService>(Lifestyle.Transient);

			// All IAction and IActionMetaData implementations in this assembly are collected;
			// SmartHelpAction is appended to the same IAction collection further down.
			container.RegisterAll<IAction>(assemblyOfCurrentType);
			container.RegisterAll<IActionMetaData>(assemblyOfCurrentType);

			container.Register<ILinkOpen, LinkOpen>();
			
			container.Register<ICompleteTaskActionStatusHandler, CompleteTaskActionStatusHandler>(Lifestyle.Transient);
			container.Register<ILanguageCloudTaskHelper, LanguageCloudTaskHelper>(Lifestyle.Transient);
			container.Register<ICompleteTaskUserInput, CompleteTaskUserInput>(Lifestyle.Transient);

			// The Smart Help view part is a singleton appended to a disposable collection, so one
			// instance is shared by every consumer of that collection; its metadata is appended
			// separately below.
			container.AppendDisposableCollection<IViewPart, SmartHelpViewPart>(Lifestyle.Singleton);
			container.AppendCollection<IAction, SmartHelpAction>();
			container.Register<IGenerateTargetFileLCNotifier, GenerateTargetFileLCNotifier>(Lifestyle.Transient);
			container.Register<ILanguageCloudProjectUserDetailsUpdater, LanguageCloudProjectUserDetailsUpdater>(Lifestyle.Transient);
			container.Register<ISourceFileHandler, SourceFileHandler>(Lifestyle.Transient);
			container.Register<IDownloadProjectNotifier, DownloadProjectNotifier>(Lifestyle.Transient);
			container.Register<IDownloadTaskFileOperationNotifier, DownloadTaskFileOperationNotifier>(Lifestyle.Transient);

			container.AppendCollection<IViewPartMetadata, SmartHelpViewPartMetaData>();
			container.Register<ISmartHelpService, SmartHelpService>(Lifestyle.Transient);
			container.Register<ICloudLoginWorker, CloudLoginWorker>(Lifestyle.Transient);
			container.Register<ISmartHelpIconsProvider, SmartHelpIconsProvider>(Lifestyle.Transient);
			container.Register<ISmartHelpViewModel, SmartHelpViewModel>(Lifestyle.Transient);
			container.Register<ITranslationResourceIconHelper, TranslationResourceIconHelper>(Lifestyle.Transient);
			container.Register<IConnectedAiResourceIconHelper, ConnectedAiResourceIconHelper>(Lifestyle.Transient);
			container.Register<ILanguageCloudProjectWizardPreShowVerifier, LanguageCloudProjectWizardPreShowVerifier>(Lifestyle.Transient);
			container.Register<ILanguageCloudProjectWizardPresenter, LanguageCloudProjectWizardPresenter>(Lifestyle.Transient);
			container.Register<ISettingsNotifier, SettingsNotifier>(Lifestyle.Transient);
			container.Register<ITranslatableTasksHandlerNotifier, TranslatableTasksHandlerNotifier>(Lifestyle.Transient);
			container.Register<IUploadBcmFileHandlerBuilder, UploadBcmFileHandlerBuilder>(Lifestyle.Transient);
		}

		/// <summary>
		/// Reduced registration path: only the API variant of the subscription notifier plus the
		/// shared set, without the windows, commands or workers that Initialize adds.
		/// </summary>
		public void MinimumAPIFunctionality(IContainer container)
		{
			// Needed By Closing of an OpenedInEditor Project
			container.Register<ISubscriptionNotifier, SubscriptionNotifierApi>(Lifestyle.Transient);
			RegisterCommon(container);
		}

		/// <summary>
		/// Both registration paths call this, so a registration placed here is present whichever
		/// path ran.
		/// </summary>
		private void RegisterCommon(IContainer container)
		{
			container.Register<IDeviceInformationRetriever, DeviceInformationRetriever>(Lifestyle.Transient);
			container.Register<IDeviceIdentifier, DeviceIdentifier>(Lifestyle.Transient);
			container.Register<IEncrypter, Encrypter>(Lifestyle.Transient);
			container.Register<IRepository<string>, StringFileRepository>(Lifestyle.Transient);
			// Repositories are told apart by their type argument: IRepository<string> and
			// IRepository<StudioSubscriptionData> resolve to different classes.
			container.Register<IRepository<StudioSubscriptionData>, EncryptedSubscriptionRepository>(Lifestyle.Transient);
			// Goes through GetSubscriptionCache because the cache takes a freshly constructed
			// argument alongside resolved services; transient, so each resolution builds a new
			// cache.
			container.Register<ISubscriptionCache>(() => GetSubscriptionCache(container), Lifestyle.Transient);
			container.Register<ISubscriptionLicense, SubscriptionLicense>(Lifestyle.Transient);
		}

		/// <summary>
		/// Resolves the synchronization service and discards the result, so creating it is the
		/// whole effect. Because the registration is transient, each call to this method creates
		/// another instance.
		/// </summary>
		public void StartServices(IContainer container)
		{
			// Starts the SignalRSynchronizationService at Studio launch. The service will start receiving
			// push notifications from SignalR and subscribe to them.
			container.GetInstance<ISignalRSynchronizationService>();
		}

		/// <summary>
		/// The fourth argument is a target-typed new(), so its type comes from the
		/// SubscriptionCache constructor parameter and a separate object is created for every
		/// cache.
		/// </summary>
		private ISubscriptionCache GetSubscriptionCache(IContainer container)
		{
			return new SubscriptionCache(container.GetInstance<IApiClientBuilder>(),
				container.GetInstance<IApiContext>(),
				container.GetInstance<IJoinableTaskFactory>(),
				new(),
				container.GetInstance<ILogger<SubscriptionCache>>());
		}
	}
}
