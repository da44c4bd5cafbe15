/*
 * Fills a dependency-injection container with the desktop platform's services. Initialize first
 * calls RegisterCommonClasses for the shared basics and then registers the full desktop set:
 * exception handling, actions, command bars, updates, settings pages and theme adaptors.
 * MinimumAPIFunctionality instead registers placeholder message, display and feature-toggle
 * services before the same shared basics. Many registrations are factory lambdas that call
 * container.GetInstance inside, so their dependencies are looked up on first resolution rather
 * than at registration, and may be registered further down. StartServices resolves instances, so
 * it needs the registrations in place first. RegisterPublicTypes exposes a small subset to the
 * separate plugin container.
 */
using Microsoft.Extensions.Logging;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform.Adapters;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Actions;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Desktop.Platform.Implementation.Exceptions;
using Garletor.Desktop.Platform.Implementation.FileSelection;
using Garletor.Desktop.Platform.Implementation.Notifications;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Proxy;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.Implementation.Services.ExceptionHandling;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Desktop.Platform.Implementation.Settings;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Implementation.Threading;
using Garletor.Desktop.Platform.Implementation.Timers;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Licensing;
using Garletor.Desktop.Platform.Logging;
using Garletor.Desktop.Platform.OS;
using Garletor.Desktop.Platform.Perpetual;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Services.FeatureToggle;
using Garletor.Desktop.Platform.Services.Licensing;
using Garletor.Desktop.Platform.Settings;
using Garletor.Desktop.Platform.Themes;
using Garletor.Desktop.Platform.Timers;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common.Licencing;
using Garletor.Desktop.Platform.WPFTools;
using Garletor.DesktopLicensing;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.API;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.ExceptionHandling;
using Garletor.Platform.Interfaces.Licensing;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.Settings;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.Interfaces.Timers;
using Garletor.Versioning;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ITerminalServicesChecker = Garletor.Platform.Interfaces.Licensing.ITerminalServicesChecker;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// The class serves both as an IModule (Initialize, StartServices) and as an
    /// IPublicExporterModule (RegisterPublicTypes); the attribute keeps every member out of
    /// coverage measurement.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PlatformModule : IModule, IPublicExporterModule
    {
        /// <summary>
        /// Registration only: nothing here is resolved except inside factory lambdas, which run
        /// later when a service is first requested.
        /// </summary>
        public void Initialize(IContainer container)
        {
            // This module's own assembly, passed to each RegisterAll call below (exception display
            // filters, dynamic action metadata providers, settings page category metadata).
            var assembly = typeof(PlatformModule).Assembly;
            // The shared basics go in first, including the IContainer self-registration and
            // loggers that later factories resolve.
            RegisterCommonClasses(container);
            // Hands the container to StudioPluginManager once the shared registrations exist and
            // before the desktop-specific ones.
            PluginManagement.StudioPluginManager.SetContainerAtStudioStart(container);
            container.Register<IFunctionalityFilter, DefaultFunctionalityFilter>(Lifestyle.Singleton);
            // No lifestyle is given for these four, so they take whatever default this Register
            // overload applies, unlike the explicit singletons around them.
            container.Register<IPluginLoaderService, PluginLoaderService>();
            container.Register<IPluginRegistryBuilder, PluginRegistryBuilder>();
            container.Register<IPluginLoaderOutput, PluginLoaderOutput>();
            container.Register<IAssemblyLoader, NetFrameworkAssemblyLoader>();
            container.Register<IValidatingCertificateProvider, ValidatingCertificateProvider>(Lifestyle.Singleton);
            // Transient with a factory, so every resolution calls the static Packer() again
            // instead of reusing one packer.
            container.Register<MideLix.Packaging.IDrarovexPacker>(() => MideLix.Packaging.DrarovexPackaging.Packer(), Lifestyle.Transient);
            container.Register<IPackageRegistry, PackageRegistry>(Lifestyle.Singleton);
            container.Register<IProcessProvider, ProcessProvider>(Lifestyle.Singleton);
            // Built once, as a singleton: the loader fills a fresh FeatureToggleService and is
            // then dropped, so toggles are read only on the first resolution and later changes to
            // their source are not picked up.
            container.Register<IFeatureToggleService>(() =>
            {
                var loader = new FeatureToggleLoader(container.GetInstance<ILogger<FeatureToggleLoader>>());
                var service = new FeatureToggleService();
                loader.LoadToggles(service);
                return service;
            }, Lifestyle.Singleton);
            // Transient, so each resolution gathers the registered ICommandLineProcessor instances
            // again and builds a new parsing service from them.
            container.Register<ICommandLineParsingService>(() =>
                {
                    // ToList copies the resolved processors into a new list, so the Add below
                    // changes only this list and not the container's collection.
                    var commandLineProcessors = container.GetAllInstancesFor<ICommandLineProcessor>().ToList();
                    var pluginContainer = container.GetInstance<IPluginContainer>();
                    // Appended after every registered processor, so
                    // NoAutoUpdateCommandLineProcessor is always last in the list the service
                    // receives.
                    commandLineProcessors.Add(new NoAutoUpdateCommandLineProcessor());

                    return new CommandLineParsingService(
                        container.GetInstance<IDisplayService>(),
                        commandLineProcessors,
                        pluginContainer,
                        container.GetInstance<IExternalCommandLineBuilder>());
                },
                Lifestyle.Transient);
            // Registered after the command-line factory that uses it; this works because that
            // lambda resolves IDisplayService only when it runs.
            container.Register<IDisplayService, DisplayService>(Lifestyle.Singleton);
            container.Register<ITopologicalSorter<ITopologicalSortable>, TopologicalSorter<ITopologicalSortable>>(Lifestyle.Singleton);

            container.Register<IViewRegistryOperator, ViewRegistryOperator>(Lifestyle.Singleton);
            container.Register<IViewPartRegistryOperator, ViewPartRegistryOperator>(Lifestyle.Singleton);
            
            // Registers the IExceptionDisplayFilter implementations taken from this module's
            // assembly as one collection.
            container.RegisterAll<IExceptionDisplayFilter>(assembly);

            // A singleton, so the filter collection is read once, at the manager's first
            // resolution; filters registered after that are not seen.
            container.Register<IExceptionDisplayFilterManager>(() =>
            {
                var filters = container.GetAllInstancesFor<IExceptionDisplayFilter>();
                return new ExceptionDisplayFilterManager(filters);
            }, Lifestyle.Singleton);

            container.Register<IClipboardWrapper, ClipboardWrapper>(Lifestyle.Singleton);
            container.Register<INotificationsService, NotificationsService>(Lifestyle.Singleton);
            container.Register<IWinFormsMessageBox, WinFormsMessageBoxWrapper>(Lifestyle.Singleton);
            container.Register<IMessageService, MessageService>(Lifestyle.Singleton);
            // Builds a three-step handler chain and a service around it, once, as a singleton.
            container.Register<IExceptionHandlingService>(() =>
            {
                var telemetryHandler = new TelemetryExceptionHandler(container.GetInstance<ITelemetryService>(), container.GetInstance<ILogger<TelemetryExceptionHandler>>());
                var loggingHandler = new LoggingExceptionHandler(container.GetInstance<IProcessProvider>(), container.GetInstance<ILogger<LoggingExceptionHandler>>(), container.GetInstance<ILoggerFactory>());
                // IApplicationDispatcher is registered further down; that is fine because this
                // lambda runs only when the service is first resolved.
                var displayHandler = new DisplayExceptionHandler(container.GetInstance<IEventAggregator>(), container.GetInstance<IMessageService>(), container.GetInstance<IDisplayService>(), container.GetInstance<ILogger<DisplayExceptionHandler>>(), container.GetInstance<IApplicationDispatcher>());
                // Each SetNext call's result is linked onward, giving telemetry, then logging,
                // then display; the service gets only the first handler, and the other two are
                // reached through these links.
                telemetryHandler.SetNext(loggingHandler).SetNext(displayHandler);
                return new ExceptionHandlingService(container.GetInstance<IExceptionDisplayFilterManager>(), telemetryHandler);
            }, Lifestyle.Singleton);
            container.Register<ISettingsDialogFactory, SettingsDialogFactory>(Lifestyle.Singleton);
            container.Register<IJobService, JobService>(Lifestyle.Singleton);
            
            // Register IWizardTelemetryTracker
            container.Register<IWizardTelemetryTracker, WizardTelemetryTracker>();

            container.Register<IApplicationDispatcher, ApplicationDispatcher>(Lifestyle.Singleton);
            container.Register<IStudioProxy, StudioProxy>(Lifestyle.Singleton);
            container.Register<Implementation.Settings.IOpenFileDialog, Implementation.Settings.WinFormsOpenFileDialog>(Lifestyle.Singleton);
            // One logger factory serves both the formatter and the executer; SimpleActionExecuter,
            // which receives the telemetry service, is the inner executer the resource-logging
            // wrapper is given.
            container.Register<IResourceLoggingCommandExecuter<ActionData>>(() =>
            {
                var loggerFactory = container.GetInstance<ILoggerFactory>();
                return new ResourceLoggingInternalCommandExecuter<ActionData>(
                    new SimpleActionExecuter(container.GetInstance<ITelemetryService>()), 
                    new ProcessResourcesFormatter(loggerFactory.CreateLogger<ProcessResourcesFormatter>()),
                    loggerFactory.CreateLogger<ResourceLoggingInternalCommandExecuter<ActionData>>());
            }, Lifestyle.Singleton);
            
            // Registers the dynamic action metadata providers taken from this assembly; the cache
            // and action service below are singletons registered next to them.
            container.RegisterAll<IDynamicActionMetaDataProvider>(assembly);
            container.Register<IDynamicActionMetaDataCache, DynamicActionMetaDataCache>(Lifestyle.Singleton);
            container.Register<IActionService, ActionService>(Lifestyle.Singleton);

            // Licensing, then the update pieces: settings, client caller, info reader and the
            // checker that serves as IUpdateService.
            container.Register<ILicensingService, LicensingService>(Lifestyle.Singleton);
            container.Register<IUpdateSettings, UpdateSettings>(Lifestyle.Singleton);
            container.Register<IUpdateClientCaller, UpdateClientCaller>(Lifestyle.Singleton);
            container.Register<IUpdateInfoReader, UpdateInfoReader>(Lifestyle.Singleton);
            container.Register<IUpdateService, UpdateChecker>(Lifestyle.Singleton);
            // The factory receives the container itself rather than resolved dependencies.
            container.Register<IThreadPoolTimerFactory>(() => 
                new ThreadPoolTimerFactory(container), Lifestyle.Singleton);

            // Notifications
            container.AppendCollection<IViewPartMetadata, NotificationsViewPartMetadata>();
            // Pairs with the notifications metadata appended above; as a disposable transient,
            // each resolution gets a new controller.
            container.AppendDisposableCollection<IViewPart, NotificationsController>(Lifestyle.Transient);

            // Icons Provider
            container.Register<IIconsProvider, IconsProvider>(Lifestyle.Singleton);

            // Main UI Elements
            container.Register<IStudioWindow, StudioWindow>(Lifestyle.Singleton);
            // IStudio and IStudioWindow are both singletons, so the whole application shares one
            // instance of each.
            container.Register<IStudio, Studio>(Lifestyle.Singleton);

            // Registries
            container.Register<IActionLocationDescriptorProvider, ActionLocationDescriptorProvider>(Lifestyle.Singleton);
            // Requests for ICommandBarRegistry get CommandBarExtensionRegistry.
            container.Register<ICommandBarRegistry, CommandBarExtensionRegistry>(Lifestyle.Singleton);
            container.Register<IActionRegistry, ActionsRegistry>(Lifestyle.Singleton);
            container.Register<ISettingsPageCategoryRegistry, SettingsPageCategoryRegistry>(Lifestyle.Singleton);
            // The ribbon groups the modules add (the community notifications' …) are a collection the window's
            // command bars read when they are made; it is opened here, empty, so that it resolves where no module adds one.
            container.InitCollectionRegistration<Garletor.Desktop.Platform.Implementation.CommandBars.Extensions.IRibbonGroupDescriptor>();

            // Version manager singleton, kept separate from the IStudioVersionService registered
            // among the common classes.
            container.Register<IVersionManager, VersionManager>(Lifestyle.Singleton);
            
            // Action Categories
            container.AppendCollection<IActionMetaData, CustomizeRibbonActionMetaData>();
            // AppendCollection adds to a collection rather than replacing a single registration,
            // so other modules can append further IActionMetaData items to the same service type.
            container.AppendCollection<IActionMetaData, SelectNextViewPartActionMetaData>();
            container.AppendCollection<IActionMetaData, SelectPreviousViewPartActionMetaData>();
            container.AppendCollection<IActionMetaData, ExitRibbonActionMetaData>();
            container.AppendCollection<IActionMetaData, CheckForUpdatesActionMetaData>();
            container.AppendCollection<IActionMetaData, SwitchFullScreenModeActionMetaData>();
            container.AppendCollection<IActionMetaData, UpdateAvailableNotificationActionMetaData>();
            container.AppendCollection<IActionMetaData, ViewLogFileActionMetaData>();
            container.AppendCollection<IActionMetaData, ViewOptionsActionMetaData>();
            container.AppendCollection<IActionMetaData, UserInterfaceLanguageActionMetaData>();
            container.AppendCollection<IActionMetaData, RefreshViewActionMetaData>();
            container.AppendCollection<IActionMetaData, ManagePluginsActionMetaData>();
            container.AppendCollection<IActionMetaData, ShowHelpTopicsActionMetaData>();
            container.AppendCollection<IActionMetaData, HelpEulaActionMetaData>();
            
            // Names the same fourteen actions, in the same order, as the metadata list above.
            container.AppendCollection<IAction, CustomizeRibbonAction>();
            container.AppendCollection<IAction, SelectNextViewPartAction>();
            container.AppendCollection<IAction, SelectPreviousViewPartAction>();
            container.AppendCollection<IAction, ExitRibbonAction>();
            container.AppendCollection<IAction, CheckForUpdatesAction>();
            container.AppendCollection<IAction, SwitchFullScreenModeAction>();
            container.AppendCollection<IAction, UpdateAvailableNotificationAction>();
            container.AppendCollection<IAction, ViewLogFileAction>();
            container.AppendCollection<IAction, ViewOptionsAction>();
            container.AppendCollection<IAction, UserInterfaceLanguageAction>();
            container.AppendCollection<IAction, RefreshViewAction>();
            container.AppendCollection<IAction, ManagePluginsAction>();
            container.AppendCollection<IAction, ShowHelpTopicsAction>();
            container.AppendCollection<IAction, HelpEulaAction>();

            // Settings Page Categories
            container.AppendDisposableCollection<ISettingsPageCategory, KeyboardShortcutsSettingsPageCategory>(Lifestyle.Transient);
            // Disposable transients: each resolution of the settings page categories yields new
            // instances.
            container.AppendDisposableCollection<ISettingsPageCategory, UpdateSettingsPageCategory>(Lifestyle.Transient);

            // Miscellaneous
            container.Register<ISelectViewPartCondition, SelectViewPartCondition>(Lifestyle.Singleton);
            // Selection condition and command-bar updater, both singletons.
            container.Register<ICommandBarsUpdater, CommandBarsUpdater>(Lifestyle.Singleton);

            // Registers the ISettingsPageCategoryMetadata implementations taken from this
            // assembly.
            container.RegisterAll<ISettingsPageCategoryMetadata>(assembly);

            container.Register<IDispatcherService, DispatcherService>(Lifestyle.Singleton);

            // Registered as disposable and singleton; StartServices resolves it so it is created
            // at startup.
            container.RegisterDisposable<IThemeManager, ThemeManager>(Lifestyle.Singleton);

            // Three theme adaptors (Win32, WinForms, WPF) go into one collection, each as a
            // singleton.
            container.AppendCollection<IThemeAdaptor, Win32ThemeAdaptor>(Lifestyle.Singleton);
            container.AppendCollection<IThemeAdaptor, WinFormThemeAdaptor>(Lifestyle.Singleton);
            container.AppendCollection<IThemeAdaptor, WpfThemeAdaptor>(Lifestyle.Singleton);
        }

        /// <summary>
        /// Runs against a container that Initialize has already filled; each call here resolves,
        /// and so creates, a singleton.
        /// </summary>
        public void StartServices(IContainer container)
        {
            var notificationsService = container.GetInstance<INotificationsService>();
            // The notifications service hooks up its events at startup rather than on first use.
            notificationsService.RegisterEvents();

            var licensingService = container.GetInstance<ILicensingService>();
            // The same singleton licensing instance is also handed to the GlobalServices context.
            GlobalServices.Context.RegisterService(licensingService);

            // The result is discarded; resolving here only forces the singleton theme manager to
            // be created during startup.
            container.GetInstance<IThemeManager>();
        }

        /// <summary>
        /// Shared by Initialize and MinimumAPIFunctionality, so anything registered here is present
        /// in both setups.
        /// </summary>
        private void RegisterCommonClasses(IContainer container)
        {
            // Loggers and the logger factory both come from LogProvider's factory, the same source
            // that RegisterPublicTypes gives plugins.
            container.Register(() => LogProvider.GetLoggerFactory(), Lifestyle.Singleton);
            // One singleton per closed type: ILogger<A> and ILogger<B> get separate Logger
            // instances, and each is reused for its own T.
            container.RegisterOpenGeneric(typeof(ILogger<>), typeof(Logger<>), Lifestyle.Singleton);

            // The container registers itself, so classes such as ThreadPoolTimerFactory can take
            // IContainer as a dependency.
            container.Register<IContainer>(() => container, Lifestyle.Singleton);
            container.Register<IDirectory, DirectoryWrapper>(Lifestyle.Singleton);
            container.Register<IPath, PathWrapper>(Lifestyle.Singleton);
            container.Register<IProcessStarter, ProcessStarter>(Lifestyle.Singleton);
            // The FileSelection dialog interfaces, distinct from the
            // Implementation.Settings.IOpenFileDialog registered in Initialize; both are qualified
            // to keep the two apart.
            container.Register<Interfaces.FileSelection.IOpenFileDialog, Implementation.FileSelection.WinFormsOpenFileDialog>(Lifestyle.Singleton);
            container.Register<Interfaces.FileSelection.ISaveFileDialog, WinFormsSaveFileDialog>(Lifestyle.Singleton);
            container.Register<IFile, FileWrapper>(Lifestyle.Singleton);
            
            container.Register<INetworkConnectivity, NetworkConnectivity>(Lifestyle.Singleton);
            container.Register<INetworkConnectionChecker, NetworkConnectionChecker>(Lifestyle.Singleton);
            container.Register<IResourceService, ResourceService>(Lifestyle.Singleton);
            container.Register<Garletor.Versioning.IStudioVersionService, Garletor.Versioning.StudioVersionService>(Lifestyle.Singleton);
            // Transient, so each resolution builds a new composer around the same container and a
            // fresh DefaultObjectResolver.
            container.Register<IObjectResolver>(() => 
            {
                var objectResolvers = new List<IObjectResolver>();
                // The container comes first in the list, so types it knows are resolved by it and
                // only the rest fall through to DefaultObjectResolver.
                objectResolvers.Add(container);
                objectResolvers.Add(new DefaultObjectResolver());
                return new ObjectResolverComposer(objectResolvers);
            }
            , Lifestyle.Transient);

            container.Register<IEventAggregator, EventAggregator>(Lifestyle.Singleton);
            container.Register<IUserSettingsService, UserSettingsService>(Lifestyle.Singleton);
            container.Register<IUserProfileFactory, UserProfileFactory>(Lifestyle.Singleton);
            container.Register<IUserProfilesLoader, UserProfilesLoader>(Lifestyle.Singleton);
            container.Register<IRegistry, RegistryWrapper>(Lifestyle.Singleton);
            container.Register<ISharedUiLanguageUpdater, SharedUiLanguageUpdater>(Lifestyle.Singleton);
            container.Register<ITelemetrySupport, LicensingTelemetrySupport>(Lifestyle.Singleton);
            // The telemetry settings object is not constructed by the container; it is taken from
            // the user settings groups and given a logger, once, because this is a singleton.
            container.Register<ITelemetrySettings>(() =>
            {
                var usService = container.GetInstance<IUserSettingsService>();
                var ts = usService.UserSettings.GetSettingsGroup<TelemetrySettings>();
                // Logger is set as a property after the group is fetched, since GetSettingsGroup
                // creates the object itself.
                ts.Logger = container.GetInstance<ILogger<TelemetrySettings>>();
                return ts;
            }, Lifestyle.Singleton);
            // The alias at the top of the file makes this the
            // Garletor.Platform.Interfaces.Licensing checker interface.
            container.Register<ITerminalServicesChecker, TerminalServicesChecker>(Lifestyle.Singleton);
            container.Register<IStudioLicense, StudioLicense>(Lifestyle.Singleton);
            container.Register<IConfigurationManager, ConfigurationManagerWrapper>(Lifestyle.Singleton);
            container.Register<IPerpetualLicense, PerpetualLicense>(Lifestyle.Singleton);
            container.Register<ILicensingHelpProvider, LicensingHelpProvider>(Lifestyle.Singleton);
            container.Register<IDomainExecutionChecker, DomainExecutionChecker>(Lifestyle.Singleton);
            container.Register<IHelpService, HelpService>(Lifestyle.Singleton);
            container.Register<IProtectedData, ProtectedDataWrapper>(Lifestyle.Singleton);
            container.Register<IMetadataRepository, MetadataRepository>(Lifestyle.Singleton);

            container.Register<IJoinableTaskFactory, JoinableTaskFactoryWrapper>(Lifestyle.Singleton);
            // No lifestyle is given, so TaskWaiter takes the default of this Register overload.
            container.Register<ITaskWaiter, TaskWaiter>();
            container.Register<INotificationShower, NotificationShower>(Lifestyle.Singleton);
            container.Register<IStopWatchFactory, StopWatchWrapperFactory>(Lifestyle.Singleton);
            container.Register<ITimerWrapperFactory, TimerWrapperFactory>(Lifestyle.Singleton);

            // Adds ICultureMetadataManager; see RegisterLanguageRegistry.
            RegisterLanguageRegistry(container);

            // The public MideLix event aggregator is an adapter, separate from the internal
            // IEventAggregator registered above; RegisterPublicTypes hands this one to plugins.
            container.Register<MideLix.API.IEventAggregator, PublicEventAggregatorAdapter>(Lifestyle.Singleton);
            // A singleton, so the command-line parsing factory and StudioPluginManager work
            // against the same plugin container.
            container.Register<IPluginContainer, PluginContainer>(Lifestyle.Singleton);
        }

        /// <summary>
        /// Placeholder message, display and feature-toggle services; RegisterCommonClasses
        /// registers none of these three types, so calling it afterwards leaves them in place.
        /// </summary>
        public void MinimumAPIFunctionality(IContainer container)
        {
            container.Register<IMessageService, Garletor.Desktop.Platform.Implementation.Services.FakeMessageService>(Lifestyle.Singleton);
            container.Register<IDisplayService, Garletor.Desktop.Platform.Services.NoDisplayService>(Lifestyle.Singleton);
            container.Register<IFeatureToggleService, Garletor.Desktop.Platform.Implementation.Services.FakeFeatureToggleService>(Lifestyle.Singleton);

            RegisterCommonClasses(container);
        }

        /// <summary>
        /// The manager comes from the static LanguageRegistryApi instance, not from a
        /// container-built class.
        /// </summary>
        private void RegisterLanguageRegistry(IContainer container)
        {
            container.Register<ICultureMetadataManager>(() =>
            {
                // A direct cast: if Instance is not a LanguageRegistryApiAsync, the first
                // resolution throws InvalidCastException; as a singleton, the manager is read only
                // once.
                var registry = (LanguageRegistryApiAsync)LanguageRegistryApi.Instance;
                return registry.CultureMetadataManager;
            }, Lifestyle.Singleton);
        }

        /// <summary>
        /// Plugins get their own container. Only the public event aggregator, which is resolved
        /// from the internal container when a plugin first asks for it, and the logging types are exposed
        /// to it (as singletons: the plugin container's check refuses disposable transients).
        /// </summary>
        public void RegisterPublicTypes(IContainer internalContainer, IPluginContainer pluginContainer)
        {
            // The plugin container's factory calls into the internal container, so plugins share
            // the internal singleton adapter rather than getting their own.
            pluginContainer.Register(() => internalContainer.GetInstance<MideLix.API.IEventAggregator>(), MideLix.API.Lifestyle.Singleton);
            pluginContainer.Register(() => LogProvider.GetLoggerFactory(), MideLix.API.Lifestyle.Singleton);
            // Each ILogger<T> a plugin requests is built as Microsoft.Extensions.Logging.Logger<T>
            // for the same T.
            pluginContainer.RegisterOpenGeneric(typeof(ILogger<>), typeof(Microsoft.Extensions.Logging.Logger<>));
        }
    }
}
