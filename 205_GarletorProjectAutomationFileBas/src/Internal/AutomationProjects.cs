using System;
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Telemetry;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks;
using Garletor.ProjectApi.Implementation;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.ProjectAutomation.FileBased.Internal
{
    /// <summary>
    /// The projects provider the automation opens its projects through. A file-based project
    /// lives in its project file; the provider only lists the projects this user's automation
    /// has opened, in a folder of its own, so the program's list of projects is left alone.
    /// </summary>
    internal static class AutomationProjects
    {
        private static readonly object SyncObject = new object();
        private static IProjectsProvider _provider;

        public static string DataFolder
        {
            get { return Path.Combine(Path.GetTempPath(), "Garletor.ProjectAutomation", Environment.UserName); }
        }

        public static IProjectsProvider Provider
        {
            get
            {
                lock (SyncObject)
                {
                    if (_provider == null)
                    {
                        StartPlatform();
                        Directory.CreateDirectory(DataFolder);
                        var repository = new ApplicationRepository(null, Path.Combine(DataFolder, "ProjectApi.xml"));
                        IApplication application = new Application(repository);
                        _provider = application.GetProjectsProvider(
                            new ProjectsProviderInfo { LocalDataFolder = Path.Combine(DataFolder, "Projects"), UserId = Environment.UserName },
                            new AutomationServerEvents());
                    }
                    return _provider;
                }
            }
        }

        /// <summary>
        /// Starts the platform the project API's plug-ins run on in its API mode: the platform's
        /// services for running without a user interface and the automatic tasks, in one container
        /// the plug-in manager hands out. Inside the program, whose platform is started already,
        /// the plug-in manager keeps its own.
        /// </summary>
        private static void StartPlatform()
        {
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            // The server connections and the credential store the tasks that open a project's memories ask for.
            new ServerConnectionPluginModule().MinimumAPIFunctionality(container);
            container.Register<ITranslationProviderCredentialStore, AutomationCredentialStore>(Lifestyle.Singleton);
            // The terminology providers the tasks that look up a project's termbases (the term verifier) open.
            new TerminologyProvidersModule().MinimumAPIFunctionality(container);
            new TerminologyProviderCoreModule().MinimumAPIFunctionality(container);
            // The application's licence the licensed tasks ask for: the telemetry it reports to, in its API mode
            // and inactive (the automation sends no telemetry), and no subscription.
            new TelemetryModule(true).MinimumAPIFunctionality(container);
            container.Register<Garletor.Platform.Interfaces.Licensing.Subscription.ISubscriptionLicense, AutomationSubscriptionLicense>(Lifestyle.Singleton);
            new AutomaticTasksModule().MinimumAPIFunctionality(container);
            StudioPluginManager.SetPluginRegistryAtAPI(container);
        }
    }
}
