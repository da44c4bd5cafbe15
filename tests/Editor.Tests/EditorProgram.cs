using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Xunit;
using TaskStatus = Garletor.ProjectAutomation.Core.TaskStatus;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// The program (157) as its bootstrapper builds it, for the tests of the editor view: its plug-ins in the Plugins
    /// folder beside its assemblies, as an installed program has them, its user data in a folder of the test's own,
    /// where telemetry is off, and a German to English project prepared through the automation API.
    /// </summary>
    internal sealed class EditorProgram : IDisposable
    {
        private const string Tasks = "Garletor.ProjectApi.AutomaticTasks.";
        private static readonly Language German = new Language("de-DE");
        public static readonly Language English = new Language("en-US");

        private readonly WindowThreadContext _windowThread = new WindowThreadContext();
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "EditorTests", Guid.NewGuid().ToString("N"));

        public EditorProgram()
        {
            // The tests run one program after another in one process, and a program's background work may still hold
            // pool threads when the next one starts its jobs; Mono adds pool threads slowly while the machine is busy,
            // so the pool starts with enough of them for the next program's jobs not to wait.
            ThreadPool.GetMinThreads(out var workerThreads, out var completionPortThreads);
            ThreadPool.SetMinThreads(Math.Max(workerThreads, 256), completionPortThreads);
            var plugins = Path.Combine(Path.GetDirectoryName(typeof(Garletor.Versioning.StudioVersionService).Assembly.Location), "Plugins");
            var manifests = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");
            Directory.CreateDirectory(plugins);
            if (!string.Equals(Path.GetFullPath(plugins), Path.GetFullPath(manifests)) && Directory.Exists(manifests))
            {
                // A test run before this one may have copied them already and the plug-in registry holds them open.
                foreach (var manifest in Directory.GetFiles(manifests).Where(m => !File.Exists(Path.Combine(plugins, Path.GetFileName(m)))))
                {
                    File.Copy(manifest, Path.Combine(plugins, Path.GetFileName(manifest)));
                }
            }
            Directory.CreateDirectory(_folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_folder, "user"));
            var container = new SimpleInjectorContainerWrapper();
            new PlatformModule().MinimumAPIFunctionality(container);
            var userSettings = container.GetInstance<IUserSettingsService>();
            userSettings.UserSettings.GetSettingsGroup<TelemetrySettings>().EnableTelemetrics = false;
            userSettings.FlushUserSettings();
        }

        public void Dispose()
        {
            try { Directory.Delete(_folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        /// <summary>
        /// What a test sets on the project it prepares before its file is added (its termbases, say).
        /// </summary>
        public Action<FileBasedProject> ConfigureProject { get; set; }

        /// <summary>
        /// A project (German to English) with the JSON file, made and prepared through the automation API: scanned,
        /// converted to a bilingual document, split into the target language and pre-translated, which segments it.
        /// Gives the file of the project in the target language, as the files view hands it to the editor.
        /// </summary>
        public ITranslatableFile PreparedFile(string json, params (string Source, string Target)[] memoryUnits)
        {
            var source = Path.Combine(_folder, "in", "texts.json");
            Directory.CreateDirectory(Path.GetDirectoryName(source));
            File.WriteAllText(source, json);
            var project = new FileBasedProject(new ProjectInfo
            {
                Name = "Editor",
                LocalProjectFolder = Path.Combine(_folder, "Editor"),
                SourceLanguage = German,
                TargetLanguages = new[] { English }
            });
            if (memoryUnits.Length > 0)
            {
                // A German to English memory with the units, searched, searched for concordance and updated; in the
                // project's folder, where the project keeps its path relative.
                var memory = new Garletor.LanguagePlatform.TranslationMemoryApi.TranslationProviderManager().CreateFileBasedTranslationMemory(
                    Path.Combine(_folder, "Editor", "memory.sdltm"), null, German.CultureInfo, English.CultureInfo,
                    Garletor.LanguagePlatform.TranslationMemory.FuzzyIndexes.SourceWordBased | Garletor.LanguagePlatform.TranslationMemory.FuzzyIndexes.SourceCharacterBased,
                    Garletor.LanguagePlatform.Core.Tokenization.BuiltinRecognizers.RecognizeAll);
                foreach (var (text, translation) in memoryUnits)
                {
                    var sourceSegment = new Garletor.LanguagePlatform.Core.Segment(German.CultureInfo);
                    sourceSegment.Add(text);
                    var targetSegment = new Garletor.LanguagePlatform.Core.Segment(English.CultureInfo);
                    targetSegment.Add(translation);
                    memory.GetLanguageDirection(new Garletor.LanguagePlatform.Core.LanguagePair(German.CultureInfo, English.CultureInfo))
                        .AddTranslationUnit(new Garletor.LanguagePlatform.TranslationMemory.TranslationUnit(sourceSegment, targetSegment),
                            new Garletor.LanguagePlatform.TranslationMemory.ImportSettings());
                }
                var configuration = project.GetTranslationProviderConfiguration();
                configuration.Entries.Add(new TranslationProviderCascadeEntry(memory.FilePath, true, true, true));
                project.UpdateTranslationProviderConfiguration(configuration);
            }
            ConfigureProject?.Invoke(project);
            project.AddFiles(new[] { source });
            var prepare = project.RunAutomaticTasks(project.GetSourceLanguageFiles().Select(f => f.Id),
                new[] { Tasks + "Scan", Tasks + "Conversion", Tasks + "Split" }, "Prepare", null, null);
            Assert.Equal(TaskStatus.Completed, prepare.Status);
            var english = new FileBasedProject(project.FilePath).GetTargetLanguageFiles(English);
            Assert.Equal(TaskStatus.Completed, project.RunAutomaticTask(english.Select(f => f.Id), Tasks + "Translate", null, null).Status);

            // The project API's projects provider over a folder of the test's, as the program's projects service opens it.
            var repository = new ApplicationRepository(null, Path.Combine(_folder, "ProjectApi.xml"));
            var application = (IApplication)Activator.CreateInstance(typeof(Garletor.ProjectApi.Implementation.Application),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { repository }, null);
            var projects = application.GetProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = Path.Combine(_folder, "Projects"), UserId = "translator" });
            return projects.ImportProject(project.FilePath).GetTranslatableFiles(English).Single();
        }

        /// <summary>
        /// Starts the program's bootstrapper (<paramref name="modules"/> sees its modules first), loads the main window's
        /// views as the program's start does once the licence is found, and runs <paramref name="run"/> with the
        /// container and the window. The jobs started on the program's window thread (loading, saving) end on that
        /// thread, through its synchronization context: here the test's thread, whose messages <see cref="WaitFor"/> runs.
        /// </summary>
        public void Run(Action<List<IModule>> modules, Action<IContainer, IStudioWindow> run)
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_windowThread);
            try
            {
                using (var splash = new Garletor.TranslationStudio.UI.SplashScreen())
                {
                    var container = RegisterTypes(splash, modules);
                    // The studio's start hands the plug-in manager the program's own registry, whose extensions the
                    // program's container makes: the window binds the plug-ins' classes to its actions through it.
                    var registryBuilder = new PluginRegistryBuilder(null, container.GetInstance<Garletor.Core.PluginFramework.IObjectResolver>(), container.GetInstance<Microsoft.Extensions.Logging.ILoggerFactory>());
                    var installPath = StudioPluginManager.GetInstallPath(container.GetInstance<Garletor.Versioning.IStudioVersionService>());
                    var registry = registryBuilder.BuildPluginRegistry(registryBuilder.BuildLocatorComposite(registryBuilder.BuildThirdPartyLocator(true, installPath), installPath), null);
                    typeof(StudioPluginManager).GetMethod("SetPluginRegistryAtStudioStart", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { registry });
                    var window = container.GetInstance<IStudioWindow>();
                    // The program's start makes the window the studio's active one before it loads the views.
                    typeof(IStudioWindow).Assembly.GetType("Garletor.Desktop.Platform.Implementation.Studio")
                        .GetField("_activeWindow", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(container.GetInstance<IStudio>(), window);
                    // The platform's notifications and the tips (337) put a view part into every view, and the editor
                    // shows its messages in one; they are WPF controls, which Mono lacks, so they are left out of the
                    // views.
                    var viewParts = (List<IViewPartMetadata>)container.GetInstance<IViewPartRegistryOperator>().ViewPartMetadata;
                    // The editor's subsegment matches window hosts WPF controls too, and its quality estimation, AI
                    // assistant and termbase viewer windows are ones.
                    viewParts.RemoveAll(metadata => metadata.Id == "NotificationsViewPart" || metadata.Id == "TipsViewPart" || metadata.Id == "EditorView.MessagesViewPart"
                        || metadata.Id == "EditorView.TqeViewPart" || metadata.Id == "EditorView.AIAssistant" || metadata.Id == "Editor.MultiTermViewPart"
                        || metadata.GetType().FullName == "Garletor.TranslationStudio.Editor.Subsegment.View.Wpf.SubsegmentMatchesViewPartMetadata");
                    // Once shown the window asks Windows to bring it to the front, which Mono's Windows Forms can't:
                    // that is its last step.
                    try
                    {
                        typeof(IStudioWindow).Assembly.GetType("Garletor.Desktop.Platform.Implementation.StudioWindow")
                            .GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, null);
                    }
                    catch (TargetInvocationException e) when (e.InnerException is EntryPointNotFoundException missing && missing.Message.Contains("SetForegroundWindow"))
                    {
                    }
                    Assert.True(window.IsInitialized);
                    run(container, window);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>
        /// The program's bootstrapper. Mono has no WPF: when the modules' services start, the platform's theme manager
        /// themes the WPF windows and the start stops there; the container is built by then and the platform's plug-in
        /// manager holds it.
        /// </summary>
        private static IContainer RegisterTypes(ISplashScreen splash, Action<List<IModule>> seeModules)
        {
            var type = Assembly.Load("TelvoDex").GetType("Garletor.TranslationStudio.Application.DI.Bootstrapper", true);
            var bootstrapper = Activator.CreateInstance(type, true);
            var modules = (List<IModule>)type.GetField("_modules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bootstrapper);
            seeModules?.Invoke(modules);
            // The account page (328) listens to its view model's commands, whose CanExecuteChanged the program's
            // RelayCommand (300) passes on to WPF's CommandManager, which Mono lacks: a signed-out view model, whose
            // commands raise nothing, stands in for the one 328's module registers.
            modules.Add(new SignedOutAccountModule());
            try
            {
                return (IContainer)type.GetMethod("RegisterTypes").Invoke(bootstrapper, new object[] { splash });
            }
            catch (TargetInvocationException e) when (e.GetBaseException() is FileNotFoundException missing && missing.FileName.StartsWith("PresentationFramework"))
            {
                Assert.Contains("ThemeManager", e.ToString());
                return StudioPluginManager.Resolve<IContainer>();
            }
        }

        /// <summary>
        /// Opens the file in the editor as the files view hands it over, and waits until it is loaded and shown in its
        /// editing view.
        /// </summary>
        public Garletor.TranslationStudio.Editor.TranslationEditor.TranslatableDocument Open(IContainer container, ITranslatableFile file)
        {
            var document = (Garletor.TranslationStudio.Editor.TranslationEditor.TranslatableDocument)
                container.GetInstance<Garletor.TranslationStudio.Api.Editor.IEditorService>().OpenTranslatableFile(file);
            WaitFor(() => document.LoadStatus == JobStatus.Completed || document.LoadStatus == JobStatus.Failed, () => "loading " + document.LoadStatus);
            Assert.Equal(JobStatus.Completed, document.LoadStatus);
            WaitFor(() => document.EditingView.IsInitialized && document.EditingView.TargetEditControl != null);
            return document;
        }

        /// <summary>Lets the window's messages and the jobs' completions run until the condition holds (at most a minute).</summary>
        public void WaitFor(Func<bool> condition, Func<string> state = null)
        {
            var end = DateTime.UtcNow.AddMinutes(2);
            while (!condition())
            {
                ThreadPool.GetAvailableThreads(out var workerThreads, out _);
                Assert.True(DateTime.UtcNow < end, "timed out" + (state == null ? string.Empty : ": " + state()) + " (pool threads free: " + workerThreads + ")");
                System.Windows.Forms.Application.DoEvents();
                _windowThread.RunPosted();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The synchronization context of the window's thread. Mono's Windows Forms context posts to one control of the
        /// first thread that made one, which is another test's thread when tests ran before this one; this one keeps
        /// what is posted for the test's thread.
        /// </summary>
        private sealed class WindowThreadContext : SynchronizationContext
        {
            private readonly System.Collections.Concurrent.ConcurrentQueue<Action> _posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();

            public override void Post(SendOrPostCallback callback, object state)
            {
                _posted.Enqueue(() => callback(state));
            }

            public override void Send(SendOrPostCallback callback, object state)
            {
                using (var done = new ManualResetEventSlim())
                {
                    _posted.Enqueue(() => { try { callback(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }

            public void RunPosted()
            {
                while (_posted.TryDequeue(out var posted))
                {
                    posted();
                }
            }
        }

        /// <summary>A signed-out user's account page: no user, account or licence texts, and commands that do nothing.</summary>
        private sealed class SignedOutAccountModule : IModule
        {
            public void Initialize(IContainer container)
            {
                var options = ((SimpleInjector.Container)container.GetType().GetField("_container", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(container)).Options;
                options.AllowOverridingRegistrations = true;
                container.Register<Garletor.Platform.UI.UserAccount.IAccountMenuViewModel, SignedOutAccount>(Lifestyle.Singleton);
                options.AllowOverridingRegistrations = false;
            }

            public void MinimumAPIFunctionality(IContainer container)
            {
            }

            public void StartServices(IContainer container)
            {
            }
        }

        private sealed class SignedOutAccount : Garletor.Platform.UI.UserAccount.IAccountMenuViewModel
        {
            private sealed class NoCommand : System.Windows.Input.ICommand
            {
                public event EventHandler CanExecuteChanged { add { } remove { } }
                public bool CanExecute(object parameter) => false;
                public void Execute(object parameter) { }
            }

            private static readonly System.Windows.Input.ICommand None = new NoCommand();
            public string UserName => string.Empty;
            public string UserEmail => string.Empty;
            public string SelectedAccount => string.Empty;
            public string Region => string.Empty;
            public string StudioVersion => string.Empty;
            public System.Drawing.Icon Avatar => null;
            public string ProductLicenseText => string.Empty;
            public string SubscriptionText => string.Empty;
            public System.Windows.Input.ICommand ProductActivationCommand => None;
            public System.Windows.Input.ICommand AppStoreCommand => None;
            public System.Windows.Input.ICommand LicenseAgreementCommand => None;
            public System.Windows.Input.ICommand UsefulTipsCommand => None;
            public System.Windows.Input.ICommand KnowledgeBaseCommand => None;
            public System.Windows.Input.ICommand OpenLinkCommand => None;
            public bool IsLoggedIn => false;
            public string ProductLicenseTypeText => string.Empty;
            public string ReleaseNotesUri => string.Empty;
            public string NewVersionText => string.Empty;
            public string LatestVersionLink => string.Empty;
            public string DownloadText => string.Empty;
        }
    }
}
