using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.Implementation.Proxy;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// The running application. Run loads the plug-ins, handles the command line, checks the
    /// licence, runs the start-up actions and opens the main window; the message loop then runs
    /// with this object as its application context, which ends when the main window closes.
    /// </summary>
    internal class Studio : ApplicationContext, IStudio
    {
        internal const string SecureModeArgument = "secure";

        private readonly IContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IStudioProxy _studioProxy;
        private readonly ILogger<Studio> _logger;
        private StudioWindow _activeWindow;
        private Control _marshallingControl;
        private bool _isSecureMode;

        public Studio(IContainer container, INetworkConnectivity networkConnectivity, IVersionManager versionManager,
            IEventAggregator eventAggregator, IStudioProxy studioProxy, ILogger<Studio> logger)
        {
            _container = container;
            NetworkConnectivity = networkConnectivity;
            VersionManager = versionManager;
            _eventAggregator = eventAggregator;
            _studioProxy = studioProxy;
            _logger = logger;
        }

        public event EventHandler WindowCreated;

        public IStudioWindow ActiveWindow => _activeWindow;

        public IWin32Window DefaultOwnerWindow => _activeWindow?.DefaultOwnerWindow;

        public INetworkConnectivity NetworkConnectivity { get; }

        public IVersionManager VersionManager { get; }

        public bool IsSecureMode => _isSecureMode;

        public bool SecureModeAvailable => true;

        public IPluginRegistry PluginRegistry { get; private set; }

        public Icon ApplicationIcon { get; set; }

        public IApplicationLookAndFeel ApplicationLookAndFeel => _container.GetInstance<IApplicationLookAndFeel>();

        public void Run(ISplashScreen splashScreen, IPluginLoaderService pluginLoaderService, ICommandLineParsingService commandLineParsingService,
            IUserSettingsService userSettingsService, IEnumerable<IStudioStartupAction> startupActions, ILicensingService licensingService)
        {
            PluginRegistry = pluginLoaderService.LoadPlugins();
            if (PluginRegistry != null)
            {
                // The plug-in manager, and the framework's default registry, hand out this registry to the program.
                StudioPluginManager.SetPluginRegistryAtStudioStart(PluginRegistry);
            }

            commandLineParsingService.AddExternalCommandLineProcessors();
            if (!commandLineParsingService.ParseCommandLine(_eventAggregator, Environment.CommandLine, out var arguments, out var startupMode))
            {
                End(splashScreen);
                return;
            }
            _isSecureMode = arguments[SecureModeArgument] != null;

            // A command line meant for a running instance is handed to it, and this one ends.
            if (_studioProxy.DelegateToExistingInstance(startupMode, true))
            {
                End(splashScreen);
                return;
            }

            if (!commandLineParsingService.ProcessGeneralCommandLineProcessors(arguments))
            {
                End(splashScreen);
                return;
            }

            // Without a licence the application does not open.
            if (!licensingService.StartupLicenseCheck(true))
            {
                _logger.LogWarning("The application is not licensed; it ends.");
                End(splashScreen);
                return;
            }

            Open(commandLineParsingService, arguments, startupActions);
        }

        /// <summary>
        /// The start once the licence is found: the main window is made, the start-up actions run (those that work on
        /// the window subscribe to <see cref="WindowCreated"/>), and then the window is initialised.
        /// </summary>
        private void Open(ICommandLineParsingService commandLineParsingService, Garletor.Platform.Interfaces.CommandLine.CommandLineArguments arguments, IEnumerable<IStudioStartupAction> startupActions)
        {
            var window = (StudioWindow)_container.GetInstance<IStudioWindow>();
            _activeWindow = window;
            MainForm = window.Form as Form;
            if (ApplicationIcon != null)
            {
                window.Form.Icon = ApplicationIcon;
            }
            foreach (var startupAction in startupActions ?? Enumerable.Empty<IStudioStartupAction>())
            {
                try
                {
                    startupAction.Execute();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "The start-up action {Action} failed.", startupAction.GetType().FullName);
                }
            }

            window.Initialize();
            WindowCreated?.Invoke(this, EventArgs.Empty);

            commandLineParsingService.ProcessWindowAwareCommandLineProcessors(window, arguments);
            _studioProxy.StartStudioInstanceService(this, commandLineParsingService);

            // The licence was found in force above: the work that waits for it (the tips, the news) starts
            // once the main window shows.
            MainForm.Shown += (sender, e) =>
            {
                window.RaiseLicenseActivated();
                _eventAggregator.Publish(new Garletor.Platform.Interfaces.Events.LicenseActivated());
            };

            _eventAggregator.Publish(new HideSplashScreenEvent());
        }

        public void Close()
        {
            if (_activeWindow != null)
            {
                _activeWindow.Form.Close();
            }
            else
            {
                ExitThread();
            }
        }

        public void Restart()
        {
            Restart(Environment.GetCommandLineArgs().Skip(1).ToArray());
        }

        /// <summary>
        /// Closes the main window and starts the application again; false when closing the window
        /// was cancelled.
        /// </summary>
        public bool Restart(params string[] commandLineArguments)
        {
            if (_activeWindow != null)
            {
                _activeWindow.Form.Close();
                if (!_activeWindow.Form.IsDisposed && !_activeWindow.IsClosing)
                {
                    return false;
                }
            }

            // An argument that quotes its own value (/openproject "path") goes as it is, so its switch stays a switch.
            var arguments = string.Join(" ", (commandLineArguments ?? new string[0]).Select(a => a.Contains(" ") && !a.Contains("\"") ? "\"" + a + "\"" : a));
            Process.Start(Application.ExecutablePath, arguments);
            ExitThread();
            return true;
        }

        #region ISynchronizeInvoke

        public bool InvokeRequired => _activeWindow?.InvokeRequired ?? MarshallingControl.InvokeRequired;

        public IAsyncResult BeginInvoke(Delegate method)
        {
            return BeginInvoke(method, null);
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            return _activeWindow != null ? _activeWindow.BeginInvoke(method, args) : MarshallingControl.BeginInvoke(method, args);
        }

        public object EndInvoke(IAsyncResult result)
        {
            return _activeWindow != null ? _activeWindow.EndInvoke(result) : MarshallingControl.EndInvoke(result);
        }

        public object Invoke(Delegate method, object[] args)
        {
            return _activeWindow != null ? _activeWindow.Invoke(method, args) : MarshallingControl.Invoke(method, args);
        }

        /// <summary>
        /// Before the main window exists, work for the UI thread goes through a control made on
        /// the thread that made the application.
        /// </summary>
        private Control MarshallingControl
        {
            get
            {
                if (_marshallingControl == null)
                {
                    _marshallingControl = new Control();
                    _marshallingControl.CreateControl();
                }
                return _marshallingControl;
            }
        }

        #endregion

        private static void End(ISplashScreen splashScreen)
        {
            splashScreen?.Form?.Close();
        }
    }
}
