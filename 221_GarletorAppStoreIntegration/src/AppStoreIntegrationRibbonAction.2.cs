/*
 * Opens the app store main window as a modal dialog owned by the host's native window when this
 * ribbon action runs. The constructor keeps the injected services and takes its logger and message
 * service from them. Execute checks plugin load status, refreshes notifications, binds a
 * MainViewModel and shows the window. Any exception is logged, shown to the user as a warning, and
 * the window is closed.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.ViewModel;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.Services;
using ElementHost = System.Windows.Forms.Integration.ElementHost;

namespace Garletor.AppStoreIntegration
{
	public class AppStoreIntegrationRibbonAction : AbstractAction
	{
		private readonly ILoggerFactory _loggerFactory;
		private readonly ITelemetryService _telemetryService;
		private readonly IStudioWindow _studioWindow;
		private readonly IAppStoreIntegration _appStoreIntegration;
		private readonly IDirectory _directory;
		private readonly IProcessStarter _processStarter;
		private readonly IStudio _studio;
		private readonly ILogger<AppStoreIntegrationRibbonAction> _log;
		private readonly IMessageService _messageService;

		public AppStoreIntegrationRibbonAction(ILoggerFactory loggerFactory,
			ITelemetryService telemetryService,
			IStudioWindow studioWindow,
			IAppStoreIntegration appStoreIntegration,
			IDirectory directory,
			IProcessStarter processStarter,
			IStudio studio)
		{
			_loggerFactory = loggerFactory;
			_telemetryService = telemetryService;
			_studioWindow = studioWindow;
			_appStoreIntegration = appStoreIntegration;
			_directory = directory;
			_processStarter = processStarter;
			_studio = studio;

			_log = loggerFactory.CreateLogger<AppStoreIntegrationRibbonAction>();
			// Read once here, so the message service comes from the integration object rather than
			// being injected.
			_messageService = _appStoreIntegration.MessageService;
		}

		public override void Execute()
		{
			// Created before the try block so the catch block can still close it.
			View.MainView mainView = new View.MainView();

			try
			{
				// Both calls run before the view model is built, so if either throws, the window
				// is never shown.
				_appStoreIntegration.PluginService.ValidateLoadStatus();
				_appStoreIntegration.NotificationService.UpdateNotifications();

				mainView.DataContext = new MainViewModel(_studio, _directory, _processStarter, _telemetryService, _appStoreIntegration);

				// Lets the WPF window get keyboard input when it is opened from a Windows Forms
				// message loop.
				ElementHost.EnableModelessKeyboardInterop(mainView);

				// The owner is set by native handle because the host window is reached only
				// through its handle.
				var wih = new WindowInteropHelper(mainView)
				{
					Owner = _studioWindow.NativeWindow.Handle
				};

				// Blocks until the user closes the window.
				mainView.ShowDialog();
			}
			catch (Exception e)
			{
				_log.LogError(e, MethodBase.GetCurrentMethod().Name ?? "");
				_messageService.ShowWarning(e.Message);
				mainView.Close();
			}
		}
	}
}
