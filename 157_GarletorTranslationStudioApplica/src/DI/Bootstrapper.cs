#region #Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;

using Garletor.AppStoreIntegration;
using Garletor.BestMatchService.TranslationProvider;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Internal;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Telemetry;
using Garletor.LanguageCloud.TerminologyProvider;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.Reporting.XmlReporting;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Implementation.XmlSerialization;
using Garletor.SpellChecking.Api;
using Garletor.SpellChecking.Hunspell;
using Garletor.SpellChecking.MSWord;
using Garletor.TranslationStudio.AlignmentEditor;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Connectivity;
using Garletor.TranslationStudio.AutoCorrect;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Editor;
using Garletor.TranslationStudio.LanguageCloud;
using Garletor.TranslationStudio.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter;
using Garletor.TranslationStudio.Secure;
using Garletor.TranslationStudio.Terminology;
using Garletor.TranslationStudio.Plugins.AnyTM;
using Garletor.TranslationStudio.TranslationMemoryManager;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications;
using Garletor.TranslationStudio.Packaging;
using Garletor.TranslationStudio.UI;
using Garletor.Platform.UI;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using MideLix.TellMe.Discovery;
using MideLix.ProjectManagement.UI;
using MideLix.TellMe.UI;
using Garletor.RalbeTia;
#endregion #Using Directives

namespace Garletor.TranslationStudio.Application.DI
{
	[ExcludeFromCodeCoverage]
	internal class Bootstrapper
	{
		/// <summary>
		/// Modules are initialised and later started in this list order, so a module that relies on
		/// another's registrations must come after it.
		/// </summary>
		private readonly IEnumerable<IModule> _modules = new List<IModule>
		{
			new TelemetryModule(false),
			new PlatformModule(),
			// The terminology providers (the factories the modules and plug-ins add, the builder of the plug-ins'
			// providers) that the editor's term recognition and the term verifier open the project's termbases with.
			new Garletor.TranslationResourcesApi.TB.TerminologyProvidersModule(),
			new Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderCoreModule(),
			new BestMatchServiceTranslationProviderModule(),
			new LanguageCloudModule(),
			new WinFormsModule(),
			new AlignmentEditorModule(),
			new TranslationStudioCommonModule(),
			new ProjectServerModule(),
			new UIModule(),
			new EditorModule(),
			new RalbeTiaModule(),
			new ProjectManagementModule(),
			new StudioAutomationIntegrationAPIModule(),
			new ProjectManagementUIModule(),
			new PackagingModule(),
			new ServerConnectionPluginModule(),
			new TranslationMemoryManagerModule(),
			new CommunityNotificationsModule(),
			new TranslationStudioApiModule(),
			new AutoCorrectModule(),
			new MSWordSpellCheckerModule(),
			new HunspellCheckerModule(),
			new ProjectImplementationModule(),
			new AutomaticTasksModule(),
			new ProjectXmlSerializationModule(),
			new TranslationStudioTerminologyModule(),
			new LanguageCloudTerminologyModule(),
			new AppStoreIntegrationModule(),
			new XmlReportingModule(),
			new AnyTMModule(),
			new AdvancedDisplayFilterModule(),
			new SecureModule(),
			new TellMeDiscoveryModule(),
			new TellMeUIModule(),
			new BestMatchServiceStudioIntegrationCommonModule()
		};

		/// <summary>
		/// Builds the container in a fixed order: collections and the splash screen first, then all
		/// modules, then the product and its plug-in state handler, then the shared singletons,
		/// then global services, and only then starts the services.
		/// </summary>
		public IContainer RegisterTypes(ISplashScreen spashScreen)
		{
			var container = new SimpleInjectorContainerWrapper();

			// Collection registrations are opened before any module runs so that modules can add
			// to these collections.
			container.InitCollectionRegistration<ICommandLineProcessor>();
            container.InitCollectionRegistration<ISpellCheckerExtension>();
            // The memories' provider combines server memories through the multi-memory factories: an empty
            // collection where no module adds one.
            container.InitCollectionRegistration<Garletor.TranslationResourcesApi.TM.IMultiTmLanguageDirectionFactory>();

            // The splash screen is handed out as the same instance the caller passed in.
            container.Register<ISplashScreen>(() => spashScreen);

			RegisterApplicationModules(container);

            //Register the product - this is required by libraries like Garletor.Desktop.Platform.ServerConnectionPlugin
            //The product is registered here to ensure all other dependencies are registered first
            container.Register<IProduct, TranslationStudioProduct>();

			//Only register the internal product state handler that prevents core plugins from being disabled after
			//we have registered the product. As there isn't a way to fix the IProduct to the API State Handler after
			//the Product has been instantiated a new TranslationStudioProductPluginStateHandler is used.
			container.Register<IPluginStateHandler, TranslationStudioProductPluginStateHandler>();
			// Singletons so that every consumer shares one connection checker, watcher and service
			// operator.
			container.Register<Garletor.Desktop.Platform.InternalUI.IStudioWindowForm, StudioWindowForm>(Lifestyle.Singleton);
			container.Register<IProjectManagementService, ProjectManagementService>(Lifestyle.Singleton);
			container.Register<IConnectionChecker, ConnectionChecker>(Lifestyle.Singleton);
			container.Register<IConnectivityWatcher, ConnectivityWatcher>(Lifestyle.Singleton);
			container.Register<IServiceOperator, ServiceOperator>(Lifestyle.Singleton);

			//Menu
			container.Register<ICommandBarMenuFactory, CommandBarMenuFactory>(Lifestyle.Singleton);
			container.Register<ICommandBarActionMenuFactory, CommandBarActionMenuFactory>(Lifestyle.Singleton);
			container.Register<Garletor.Desktop.IntegrationApi.Interfaces.IPluginLoggerFactory, PluginLoggerFactory>(Lifestyle.Singleton);
			container.Register<IPluginCommandBarItemsProvider, PluginCommandBarItemProvider>(Lifestyle.Singleton);
			// The plug-ins' command line processors, which the platform's command line parsing takes.
			container.Register<IExternalCommandLineBuilder, ExternalCommandLineBuilder>(Lifestyle.Singleton);

			// The modules hand the plug-ins' container their public types, resolved from this one, before the studio's
			// start loads the plug-ins into it (the first resolution closes this container to registrations).
			var pluginContainer = container.GetInstance<IPluginContainer>();
			foreach (var module in _modules.OfType<IPublicExporterModule>())
			{
				module.RegisterPublicTypes(container, pluginContainer);
			}

			// Global services are registered only after every module has run, because resolving
			// them here needs all their dependencies in place.
			RegisterStandardServices(container);
			RegisterWindowServices(container);

			// Update and licensing services are resolved before the module services start; the
			// results are discarded, so these calls only trigger their creation.
			StartStandardServices();
			// Module services start last, once the container and the global services are fully
			// populated.
			StartModuleServices(container);

			return container;
		}

		private void RegisterApplicationModules(IContainer container)
		{
			foreach (var module in _modules)
			{
				module.Initialize(container);
			}
			// Runs after all modules so the loaded commands join any IManagerCommand registrations
			// the modules made.
			RegisterWorldServerCommands(container);
		}

		private void StartModuleServices(IContainer container)
		{
			foreach (var module in _modules)
			{
				module.StartServices(container);
			}
		}

		private static void StartStandardServices()
		{
			// The out values are thrown away; the lookup alone is wanted.
			GlobalServices.Context.TryGetService<IUpdateService>(out var _);
			GlobalServices.Context.TryGetService<ILicensingService>(out var _);
		}

		private void RegisterStandardServices(IContainer container)
		{
			// Each service is taken from the container and published in the global context, so
			// code without container access gets the same instances.
			GlobalServices.Context.RegisterService(container.GetInstance<IMessageService>());
			GlobalServices.Context.RegisterService(container.GetInstance<IExceptionHandlingService>());
			GlobalServices.Context.RegisterService(container.GetInstance<IHelpService>());
			GlobalServices.Context.RegisterService(container.GetInstance<IJobService>());
			GlobalServices.Context.RegisterService(container.GetInstance<IUpdateService>());
			GlobalServices.Context.RegisterService(container.GetInstance<IEventAggregator>());
			GlobalServices.Context.RegisterService(container.GetInstance<IUserSettingsService>());
			GlobalServices.Context.RegisterService(container.GetInstance<ILicensingService>());
		}
		/// <summary>
		/// The application's project services (the project management service, the projects view's) go into the
		/// service context of the window the studio makes, where plug-ins' application, conditions and wizards ask
		/// the window for them.
		/// </summary>
		private static void RegisterWindowServices(IContainer container)
		{
			var studio = container.GetInstance<IStudio>();
			var serviceOperator = container.GetInstance<IServiceOperator>();
			studio.WindowCreated += (sender, e) => serviceOperator.RegisterServices(studio.ActiveWindow.ServiceContext);
		}

		/// <summary>
		/// this is a temporary workaround to dynamically load the WS dll. 
		/// </summary>
		public void RegisterWorldServerCommands(IContainer container)
		{
			// Looks only in the application base folder; when the file is absent no commands are
			// registered and startup goes on.
			string[] dlls = Directory.GetFiles(AppContext.BaseDirectory, "Garletor.TranslationStudio.Packaging.WorldServer.dll");
			if (dlls.Any())
			{
				var assembly = Assembly.LoadFrom(dlls[0]);
				if (assembly != null)
				{
					container.RegisterAll<IManagerCommand>(assembly);
				}
			}
		}
	}
}
