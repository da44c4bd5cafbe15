/*
 * Registers this module's windows, services, wizard pages, menus and toolbar actions with the
 * dependency container, then starts the translation provider service. Initialize only records
 * registrations, many of them singletons and several built by factory lambdas that resolve their
 * own dependencies when first requested. StartServices then resolves the translation provider
 * service and its credential store, loads stored credentials, links the two and publishes the
 * service globally. StartServices therefore has to run after Initialize, which registers the
 * provider service it resolves.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.ExceptionHandling;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationResourcesApi;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TM;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.AutoSuggest;
using Garletor.TranslationStudio.Common.AutoSuggest.WizardPages;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.BatchProcessing.New;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Actions;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using Garletor.TranslationStudio.Common.Files.Preview;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.Common.Ribbons;
using Garletor.TranslationStudio.Common.SetupWizard;
using Garletor.TranslationStudio.Common.Telemetry;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.Common.TerminologyProvider;
using Garletor.TranslationStudio.Common.TQE;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter;
using Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.Tmx;
using Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions;
using Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Wizard;
using Garletor.TranslationStudio.Common.TranslationProvider;
using Garletor.TranslationStudio.Common.UI;
using Garletor.TranslationStudio.Common.CustomerExperienceFeedback;
using Garletor.Core.FineGrainedAlignment;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.ProjectUpgrade;
using Garletor.TranslationStudio.Common.SupportAndMaintenance;
using IAction = Garletor.Desktop.Platform.CommandBars.IAction;

namespace Garletor.TranslationStudio.Common
{
	/// <summary>
	/// IModule implementation for Studio UI components.
	/// This can be loaded by ComponentManager for basic user interface windows only app.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class TranslationStudioCommonModule : IModule
	{
		/// <summary>
		/// The factory lambdas registered here resolve their dependencies only when their own
		/// service is requested, so those dependencies may be registered later in this method or by
		/// other modules.
		/// </summary>
		public void Initialize(IContainer container)
		{
			// This module's own assembly is the source passed to every RegisterAll call below.
			var executingAssembly = typeof(TranslationStudioCommonModule).Assembly;

			container.AutoRegisterWindows(this);
			// The licensing service opens the licensing window (Licensing/View) through it.
			container.Register<Garletor.Desktop.Platform.Services.Licensing.ILicensingWindowService, LicensingWindowService>(Lifestyle.Singleton);

			// Command line processors, exception display filters and startup actions are each
			// registered as a set from the assembly instead of type by type.
			container.RegisterAll<ICommandLineProcessor>(executingAssembly);
			container.RegisterAll<IExceptionDisplayFilter>(executingAssembly);
			container.RegisterAll<IStudioStartupAction>(executingAssembly);
			container.Register<IOpenFilesValidator, OpenFilesValidator>(Lifestyle.Singleton);
			container.Register<ITranslatableFileOpener, TranslatableFileOpener>(Lifestyle.Singleton);

			// The factory builds the selector with a FileWrapper created here rather than one
			// resolved from the container.
			container.Register<IManualTasksSelector>(() => new ManualTasksSelector(new FileWrapper()), Lifestyle.Singleton);
			container.Register<IOpenFileExecuterFactory, OpenFileExecuterFactory>(Lifestyle.Singleton);
			container.Register<IFileOpener, FileOpener>(Lifestyle.Singleton);

			// The cache and the provider service are both single shared instances; StartServices
			// relies on the service resolving to TranslationProviderService.
			container.Register<ITranslationProviderCache, InteractiveTranslationProviderCache>(Lifestyle.Singleton);
			container.Register<ITranslationProviderService, TranslationProviderService>(Lifestyle.Singleton);

			container.Register<IViewSwitcher, ViewSwitcher>(Lifestyle.Singleton);
			// Holds for a translatable document of a project that is not secure.
			container.Register<Conditions.ISecureProjectActiveDocumentCondition, Conditions.SecureProjectActiveDocumentCondition>(Lifestyle.Singleton);
			container.Register<IChangeFileTypeService, ChangeFileTypeService>(Lifestyle.Singleton);

			// Registered without a lifestyle argument, so the container's default applies, unlike
			// the singleton registrations around it; the same holds for the other registrations
			// below that pass no lifestyle.
			container.Register<IUserStorage, UserRegistryStorage>();
			container.Register<ISaveFileDialogFactory, WinFormsSaveFileDialogFactory>(Lifestyle.Singleton);
			container.Register<IFilterExpressionDialogFactory, FilterExpressionDialogFactory>();
			// This makes DrarovexStartupActiveView decide which view opens at startup.
			container.Register<IStudioStartupActiveView, DrarovexStartupActiveView>(Lifestyle.Singleton);
			container.Register<IFileDataGridItemBitmapProvider, FileDataGridItemBitmapProvider>(Lifestyle.Singleton);

			// The AutoSuggest dictionary location, its wizard data validator and the TM facade and
			// browser factories all use the default lifestyle.
			container.Register<IAutoSuggestDictionaryLocation, AutoSuggestDictionaryLocation>();
			container.Register<IGenerateAutoSuggestDictionaryWizardDataValidator, GenerateAutoSuggestDictionaryWizardDataValidator>();
			container.Register<ITranslationMemoryFacadeFactory, TranslationMemoryFacadeFactory>();
			container.Register<IBrowserFactory, BrowserFactory>();

			container.Register<IFileService, FileService>(Lifestyle.Singleton);
			container.Register<IStudioTelemetryRegistrationService, StudioTelemetryRegistrationService>(Lifestyle.Singleton);

			container.Register<IFileDialogOpener, FileDialogOpener>(Lifestyle.Singleton);

			container.Register<IBilingualDocumentFactory, BilingualDocumentFactory>(Lifestyle.Singleton);
			// The editor's segment ranges, which the display filter's helper (322) resolves to write a segment back.
			container.Register<Garletor.TranslationStudio.Api.Editor.ISegmentContainerNodeOperations, Files.Editing.SegmentContainerNodeOperations>(Lifestyle.Singleton);

			container.Register<ITqeReader, TqeReader>(Lifestyle.Singleton);
			
			container.Register<IFileBasedTerminologyProviderDefaultPath, FileBasedTerminologyProviderDefaultPath>(Lifestyle.Singleton);

			// The wizard telemetry uses the default lifestyle, while the job tracker is a
			// singleton so every consumer sees the same tracked jobs.
			container.Register<IBatchTasksWizardTelemetryService, BatchTasksWizardTelemetryService>();
			container.Register<IBatchProcessingJobTracker, BatchProcessingJobTracker>(Lifestyle.Singleton);

			container.Register<IBatchProcessingWizardDataBuilder, BatchProcessingWizardDataBuilder>(Lifestyle.Singleton);

			// The TMX converter is added to the collection of file based TM converters; the path
			// creator, file filter, convert operation and telemetry after it are single shared
			// instances.
			container.AppendCollection<IFileBasedTranslationMemoryConverter, TmxTranslationMemoryConverter>();
			container.Register<IDrarovexFileBasedTmPathCreator, DrarovexFileBasedTmPathCreator>(Lifestyle.Singleton);
			container.Register<IFileBasedTmConverterFileFilter, FileBasedTmConverterFileFilter>(Lifestyle.Singleton);
			container.Register<IFileBasedTmConvertOperation, FileBasedTmConvertOperation>(Lifestyle.Singleton);
			container.Register<IFileBasedTmConverterTelemetry, FileBasedTmConverterTelemetry>(Lifestyle.Singleton);

			#region wizard pages
			// Each wizard's pages are registered by their shared data type; the AutoSuggest, TM
			// automation and batch processing wizards each pair their pages with a job request
			// factory typed on the same shared data, while the setup wizard gets none here.
			container.RegisterWizardPages<IWizardPageGenericViewModel<SetupWizardSharedData>>(this);
			container.RegisterWizardPages<IWizardPageGenericViewModel<AutoSuggestWizardSharedData>>(this);
			container.Register<IJobRequestFactory<AutoSuggestWizardSharedData>, GenerateDictionaryJobRequestFactory>();

			container.RegisterWizardPages<IWizardPageGenericViewModel<TmAutomationSharedWizardData>>(this);
			container.Register<IJobRequestFactory<TmAutomationSharedWizardData>, TmAutomationJobRequestFactory>();

			// Batch processing also gets its wizard service and wizard factory alongside the pages
			// and job request factory.
			container.RegisterWizardPages<IWizardPageGenericViewModel<IBatchProcessingSharedData>>(this);
			container.Register<IJobRequestFactory<IBatchProcessingSharedData>, BatchTaskWizardJobRequestFactory>();
			container.Register<IBatchProcessingWizardService, BatchProcessingWizardService>();
			container.Register<IBatchProcessingWizardFactory, BatchProcessingWizardFactory>();
			// The final page opens the retrofit alignment through the alignment editor's navigation (316), whose class
			// serves this interface as well as the API's it is registered by.
			container.Register<IGotoRetrofitAlignment>(
				() => (IGotoRetrofitAlignment)container.GetInstance<Garletor.TranslationStudio.Api.Alignment.IGotoRetrofitAlignment>());
			#endregion

			// Application menus are collected from the assembly as a set.
			container.RegisterAll<IApplicationMenu>(executingAssembly);

			// The handler is built by hand from a file service, an API client builder and a typed
			// logger, all resolved from the container when the handler is first requested.
			container.Register<ICloudReferenceFilesHandler>(
				() => new CloudReferenceFilesHandler(
					container.GetInstance<IFile>(),
					container.GetInstance<IApiClientBuilder>(),
					container.GetInstance<ILogger<CloudReferenceFilesHandler>>()), 
				Lifestyle.Singleton);

			container.Register<IProjectUpgrader, ProjectUpgrader>(Lifestyle.Singleton);
			container.Register<ISinglePathSelector, SinglePathSelector>();
			container.Register<IFolder, FolderWrapper>();
			container.Register<ITranslationMemoryPasswordDialogWrapper, TranslationMemoryPasswordDialogWrapper>();

			// Toolbars
			container.AppendCollection<IAction, RetargetableCopyAction>();
			// The nine edit actions, from copy to undo, are each added as a separate class to the
			// same IAction collection.
			container.AppendCollection<IAction, RetargetableCutAction>();
			container.AppendCollection<IAction, RetargetableFindAction>();
			container.AppendCollection<IAction, RetargetableFindNextAction>();
			container.AppendCollection<IAction, RetargetableFindPreviousAction>();
			container.AppendCollection<IAction, RetargetablePasteAction>();
			container.AppendCollection<IAction, RetargetableRedoAction>();
			container.AppendCollection<IAction, RetargetableReplaceAction>();
			container.AppendCollection<IAction, RetargetableUndoAction>();

			// Help, support, licensing, feedback and AutoSuggest actions join the IAction
			// collection after the edit actions.
			container.AppendCollection<IAction, ProductOnlineHelpAction>();
			container.AppendCollection<IAction, SupportAction>();
			container.AppendCollection<IAction, SupportAndMaintenanceAction>();
			container.AppendCollection<IAction, SupportAndMaintenanceAgreementAction>();
			container.AppendCollection<IAction, HelpWebResourcesDrarovexEventsAction>();
			container.AppendCollection<IAction, HelpWebResourcesStudioBlogAction>();
			container.AppendCollection<IAction, ShowLicenseDialogAction>();
			container.AppendCollection<IAction, CustomerExperienceFeedbackOptionsAction>();
			container.AppendCollection<IAction, GenerateAutoSuggestDictionaryAction>();
			// Action metadata is gathered from the assembly as a set, like the other RegisterAll
			// calls.
			container.RegisterAll<IActionMetaData>(executingAssembly);

			container.Register<ISamplesManager, SamplesManager>();

			// The TM migration manager and the file versions handler builder are shared single
			// instances.
			container.Register<ITranslationMemoryMigrationManager, TranslationMemoryMigrationManager>(Lifestyle.Singleton);

			container.Register<IFileVersionsHandlerBuilder, FileVersionsHandlerBuilder>(Lifestyle.Singleton);
		}

		/// <summary>
		/// Left empty: this module adds nothing for minimum API functionality, and all of its
		/// registrations happen in Initialize.
		/// </summary>
		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		/// <summary>
		/// Resolves services registered in Initialize, so it must be called after Initialize has
		/// run on the same container.
		/// </summary>
		public void StartServices(IContainer container)
		{
			// ITranslationProviderService is registered as a singleton, so this is the same
			// instance the rest of the application receives.
			var translationProviderService = container.GetInstance<ITranslationProviderService>();
			// Both casts below need the container to return the concrete classes; with any other
			// implementation the as cast yields null and the call throws a NullReferenceException.
			var credentialStore = container.GetInstance<ITranslationProviderCredentialStore>();

			// bit of a hack since from here we don't know what the dependency
			// chain looks like - let's assume shallow dependency and therefore
			// try to load stored credentials
			(credentialStore as TranslationProviderCredentialStore).LoadStoredCredentials();
			(translationProviderService as TranslationProviderService).TranslationProviderCredentialStore = credentialStore;

			// The provider service, now holding the loaded credential store, is also published
			// through GlobalServices.Context for code that does not resolve it from the container.
			GlobalServices.Context.RegisterService(translationProviderService);
		}
	}
}
