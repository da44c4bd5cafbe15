/*
 * Run goes through start-up in a fixed order. Plug-ins load first, because the command line
 * definitions come from them. Next, a running instance is tried. Only then are the services, user
 * settings and window created, with the splash status updated between the steps. Start-up
 * extensions and command line processing wait for the window's Shown event. When the message loop
 * ends, all services are stopped and the instance service is released. Calls from other threads
 * are marshalled through a hidden control created on the thread that runs Run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform.Implementation.PluginManagement;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Proxy;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    /// <summary>
    /// The running application. <see cref="Run"/> loads the plug-ins, hands the command line to a
    /// running instance if there is one, otherwise opens the main window, runs the start-up extensions
    /// and the command line processors, and runs the message loop until the window closes.
    /// </summary>
    internal class Studio : IStudio
    {
        private readonly IProduct _product;
        private readonly IPluginLoaderService _pluginLoaderService;
        /// <summary>
        /// Its handle is created at the start of Run; BeginInvoke and Invoke need that handle on
        /// the thread that runs the application.
        /// </summary>
        private readonly Control _invoker = new Control();
        private readonly IFunctionalityFilter _functionalityFilter = new DefaultFunctionalityFilter();
        private readonly ExceptionDisplayFilterCollection _exceptionDisplayFilters = new ExceptionDisplayFilterCollection();
        private readonly VersionManager _versionManager = new VersionManager();
        private readonly LookAndFeel _lookAndFeel = new LookAndFeel();
        private readonly ILog _log = LoggerFactory.GetLogger(typeof(Studio).Name);
        private StudioWindow _window;
        private InstanceManager _instanceManager;
        /// <summary>
        /// Set before the loader is called, so a load is attempted once; later calls return true
        /// without loading again.
        /// </summary>
        private bool _pluginsLoaded;
        private bool _isRunning;

        public Studio(IProduct product, IPluginLoaderService pluginLoaderService)
        {
            _product = product;
            _pluginLoaderService = pluginLoaderService;
        }

        public bool IsRunning
        {
            get { return _isRunning; }
        }

        /// <summary>
        /// The plug-ins are loaded when they are first needed, if <see cref="Run"/> has not loaded them yet.
        /// </summary>
        public IPluginRegistry PluginRegistry
        {
            get
            {
                LoadPlugins();
                // Falls back to the default registry when the loader provides none.
                return _pluginLoaderService.PluginRegistry ?? PluginManager.DefaultPluginRegistry;
            }
        }

        public IFunctionalityFilter FunctionalityFilter
        {
            get { return _functionalityFilter; }
        }

        public ExceptionDisplayFilterCollection ExceptionDisplayFilters
        {
            get
            {
                LoadPlugins();
                return _exceptionDisplayFilters;
            }
        }

        public PluginId[] SystemPluginIds
        {
            get { return _product != null && _product.RequiredPlugins != null ? _product.RequiredPlugins : new PluginId[0]; }
        }

        public IStudioWindow ActiveWindow
        {
            get { return _window; }
        }

        public IWin32Window DefaultOwnerWindow
        {
            get
            {
                // Before the main window exists, dialogs are owned by the splash form while it is
                // visible, and otherwise by no window.
                if (_window != null)
                {
                    return _window.NativeWindow;
                }

                var splash = StudioPlatform.SplashScreen;
                return splash != null && splash.Form.Visible ? splash.Form : null;
            }
        }

        public IApplicationLookAndFeel ApplicationLookAndFeel
        {
            get { return _lookAndFeel; }
        }

        public IVersionManager VersionManager
        {
            get { return _versionManager; }
        }

        public Icon ApplicationIcon { get; set; }

        public Image AboutDialogImage { get; set; }

        public bool ShowThirdPartyLicenseInAboutDialog { get; set; }

        public bool InvokeRequired
        {
            // Until Run creates the handle, every caller is treated as already being on the right
            // thread.
            get { return _invoker.IsHandleCreated && _invoker.InvokeRequired; }
        }

        public IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            return _invoker.BeginInvoke(method, args);
        }


        public object EndInvoke(IAsyncResult result)
        {
            return _invoker.EndInvoke(result);
        }

        public object Invoke(Delegate method, object[] args)
        {
            return _invoker.Invoke(method, args);
        }

        public void Run()
        {
            // Work from other threads is marshalled to the thread that runs the application.
            _invoker.CreateControl();

            var splash = StudioPlatform.SplashScreen;
            splash.Show();

            splash.Message = StringResources.SplashScreen_LoadingPlugins;
            if (!LoadPlugins())
            {
                splash.Hide();
                return;
            }

            CommandLineArguments commandLine = ParseCommandLine();
            // Stored before the hand-over check, so the arguments are available through the
            // property from this point on.
            CommandLineArguments = commandLine;

            if (HandOverToRunningInstance(commandLine))
            {
                splash.Hide();
                return;
            }

            splash.Message = StringResources.SplashScreen_InitializingServices;
            IServiceContext context = GlobalServices.Context;

            splash.Message = StringResources.SplashScreen_LoadingUserSettings;
            IUserProfile profile = GlobalServices.UserSettingsService.CurrentUserProfile;
            _log.Info("User profile: " + profile.Name);

            splash.Message = StringResources.SplashScreen_CreatingApplicationWindow;
            _window = new StudioWindow(this);

            splash.Message = StringResources.SplashScreen_LoadingViews;
            _window.Initialize();

            splash.Message = StringResources.SplashScreen_ShowingApplicationWindow;
            // Subscribed before Application.Run, so it runs when the form is first shown; the
            // splash stays visible until then.
            _window.Form.Shown += (sender, e) =>
            {
                splash.Hide();
                _isRunning = true;
                RunStartupExtensions(splash);
                if (commandLine != null && commandLine.Count > 0)
                {
                    ProcessFullCommandLine(commandLine);
                }
            };

            try
            {
                Application.Run(_window.Form);
            }
            finally
            {
                _isRunning = false;
                // Runs even when the message loop ends with an exception, so the services are
                // stopped in either case.
                context.StopAll();
                _instanceManager?.Dispose();
            }
        }

        public void Close()
        {
            if (_window != null)
            {
                _window.Form.Close();
            }
        }

        /// <summary>
        /// Starts the application again, as it was started, and closes this instance.
        /// </summary>
        public void Restart()
        {
            string[] args = Environment.GetCommandLineArgs();
            // Each argument after the program path is wrapped in quotes: for the arguments [app, a
            // b, c], the new process gets "a b" "c".
            var startInfo = new ProcessStartInfo(args[0], string.Join(" ", args.Skip(1).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false
            };
            // Close only asks the form to close; the new process is started right after, whatever
            // the window does.
            Close();
            Process.Start(startInfo);
        }

        public CommandLineArguments CommandLineArguments { get; private set; }

        public event EventHandler<UserInterfaceLanguageChangedEventArgs> UserInterfaceLanguageChanged;

        public void ShowUserInterfaceLanguageDialog()
        {
            using (var dialog = InternalUIFactory.Instance.CreateUserInterfaceLanguageDialog())
            {
                dialog.SetAvailableUILanguages(StudioPlatform.SupportedLanguages.Select(name => new Language(name)).ToList());
                dialog.SelectedUICultureInfo = UserInterfaceOptions.UILanguage;
                // Nothing changes when the dialog is cancelled, when no language is chosen, or
                // when the current language is kept.
                if (dialog.ShowDialog(DefaultOwnerWindow) != DialogResult.OK
                    || dialog.SelectedUICultureInfo == null
                    || dialog.SelectedUICultureInfo.Equals(UserInterfaceOptions.UILanguage))
                {
                    return;
                }

                UserInterfaceOptions.UILanguage = dialog.SelectedUICultureInfo;
                UserInterfaceLanguageChanged?.Invoke(this, new UserInterfaceLanguageChangedEventArgs { NewUserInterfaceLanguage = dialog.SelectedUICultureInfo });
            }

            // Reached only after a real change, because the cases above return early.
            if (GlobalServices.MessageService.AskYesNoQuestion(DefaultOwnerWindow, StringResources.UserInterfaceLanguageAction_RestartQuestion) == DialogResult.Yes)
            {
                Restart();
            }
        }

        /// <summary>
        /// Hands the command line to every command line processor the plug-ins declare.
        /// </summary>
        public void ProcessFullCommandLine(CommandLineArguments commandLine)
        {
            foreach (var processor in CommandLineProcessors)
            {
                // Window-aware processors are given the main window before they process the
                // command line.
                var windowAware = processor as IWindowAwareCommandLineProcessor;
                if (windowAware != null)
                {
                    windowAware.Window = _window;
                }

                try
                {
                    // An error from one processor is shown to the user, and the remaining
                    // processors still run.
                    processor.ProcessCommandLine(commandLine);
                }
                catch (Exception ex)
                {
                    GlobalServices.MessageService.ShowError(DefaultOwnerWindow, ex, StringResources.CommandLine_ErrorProcessingArguments);
                }
            }
        }

        private IEnumerable<ICommandLineProcessor> CommandLineProcessors
        {
            get
            {
                // New instances are created on every read, so ParseCommandLine and
                // ProcessFullCommandLine work with different processor objects.
                return PluginRegistry.GetExtensionPoint<CommandLineProcessorAttribute>().Extensions
                    .Select(e => e.CreateInstance()).OfType<ICommandLineProcessor>().ToList();
            }
        }

        /// <summary>
        /// False when loading failed; the loader has told the user why.
        /// </summary>
        private bool LoadPlugins()
        {
            if (_pluginsLoaded)
            {
                return true;
            }

            _pluginsLoaded = true;
            if (!_pluginLoaderService.LoadPlugins(_functionalityFilter))
            {
                return false;
            }

            var registry = _pluginLoaderService.PluginRegistry;
            // The exception display filters are collected only after a successful load, and only
            // once, because of the flag above.
            _exceptionDisplayFilters.AddRange(registry.GetExtensionPoint<ExceptionDisplayFilterAttribute>().Extensions
                .Select(e => e.CreateInstance()).OfType<IExceptionDisplayFilter>());
            return true;
        }

        private CommandLineArguments ParseCommandLine()
        {
            // Definitions are merged from all processors; a processor that returns null
            // contributes none.
            var definitions = CommandLineProcessors.SelectMany(p => p.SupportedArguments ?? Enumerable.Empty<CommandLineArgumentDefinition>());
            var parser = new CommandLineParser(definitions);
            bool showHelp;
            List<string> errors;
            // Parse errors are only logged, the help flag is not used, and start-up goes on with
            // whatever was parsed.
            CommandLineArguments arguments = parser.ParseCommandLine(Environment.CommandLine, out showHelp, out errors);
            foreach (string error in errors)
            {
                _log.Warn(error);
            }

            return arguments;
        }

        /// <summary>
        /// True when another instance of the application runs for this user: it gets the command line and
        /// comes to the front, and this one ends. Otherwise this instance offers itself to later ones.
        /// </summary>
        private bool HandOverToRunningInstance(CommandLineArguments commandLine)
        {
            try
            {
                _instanceManager = new InstanceManager(this);
                IStudioProxy existing = _instanceManager.GetExistingInstance();
                if (existing != null)
                {
                    // The other instance gets the arguments and is brought to the front; Run then
                    // returns without opening a window.
                    existing.ProcessCommandLine(commandLine);
                    existing.Activate();
                    return true;
                }

                // This instance becomes reachable to later ones only when no other instance was
                // found.
                _instanceManager.StartStudioInstanceService();
            }
            catch (Exception ex)
            {
                // Where the system offers no way to find other instances (named pipes, the running
                // object table), this instance simply runs on its own.
                _log.Warn("Cannot look for or offer a running instance.", ex);
            }

            return false;
        }

        private void RunStartupExtensions(ISplashScreen splash)
        {
            foreach (var extension in PluginRegistry.GetExtensionPoint<StudioStartupExtensionAttribute>().Extensions)
            {
                try
                {
                    _log.Info(string.Format(CultureInfo.InvariantCulture, StringResources.SplashScreen_ExecutingStartupExtensionX, extension.ExtensionAttribute.Name));
                    // An extension that is not an IStudioStartup is skipped; a failing one shows
                    // an error, and the next extension still runs.
                    var startup = extension.CreateInstance() as IStudioStartup;
                    startup?.Execute();
                }
                catch (Exception ex)
                {
                    GlobalServices.MessageService.ShowError(DefaultOwnerWindow, ex);
                }
            }
        }
    }
}
