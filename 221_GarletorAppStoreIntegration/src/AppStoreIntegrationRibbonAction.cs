/*
 * Ribbon action that opens the app store window as a modal dialog over the main studio window.
 * Execute first updates notifications, then builds the MainViewModel from the services injected
 * here and shows the view. Any failure on that path is logged, shown to the user as a warning, and
 * the view is closed.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.View;
using Garletor.AppStoreIntegration.ViewModel;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using IProcessStarter = Garletor.Desktop.Platform.Services.IProcessStarter;
using Garletor.Platform.Interfaces.SystemIO;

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
		private readonly IManageFileDialog _manageFileDialog;
		private readonly ILogger<AppStoreIntegrationRibbonAction> _log;
		private readonly IMessageService _messageService;

		public AppStoreIntegrationRibbonAction(ILoggerFactory loggerFactory,
			 ITelemetryService telemetryService,
			 IStudioWindow studioWindow,
			 IAppStoreIntegration appStoreIntegration,
			 IDirectory directory,
			 IProcessStarter processStarter,
			 IStudio studio,
			 IManageFileDialog manageFileDialog)
		{
			_loggerFactory = loggerFactory;
			_telemetryService = telemetryService;
			_studioWindow = studioWindow;
			_appStoreIntegration = appStoreIntegration;
			_directory = directory;
			_processStarter = processStarter;
			_studio = studio;
			_manageFileDialog = manageFileDialog;
			_log = loggerFactory.CreateLogger<AppStoreIntegrationRibbonAction>();
			// The message service is read from the integration service once, in the constructor,
			// and used by Execute's error path.
			_messageService = _appStoreIntegration.MessageService;
		}

		/// <summary>
		/// Executes this instance.
		/// </summary>
		public override void Execute()
		{
			// Created before the try so that the catch block can close it if setup or the dialog
			// fails.
			var mainView = new MainView();
			try
			{
				// Runs first; if it throws, no view model is built and the catch path handles the
				// error.
				_appStoreIntegration.NotificationService.UpdateNotifications();
				mainView.DataContext = new MainViewModel(_studio, _directory, _processStarter,
					 _telemetryService, _appStoreIntegration, _loggerFactory, _manageFileDialog);
				// Lets the WPF window receive keyboard input while it runs inside the Windows
				// Forms based studio window.
				ElementHost.EnableModelessKeyboardInterop(mainView);
				// Setting Owner to the studio's native window handle ties the dialog to that
				// window, so it stays in front of it.
				var windowInteropHelper = new WindowInteropHelper(mainView)
				{
					Owner = _studioWindow.NativeWindow.Handle
				};
				// Blocks until the user closes the window.
				mainView.ShowDialog();
			}
			catch (Exception e)
			{
				// Logs the exception under the method name, or an empty string if reflection
				// returns none, then shows the user only the exception's message.
				_log.LogError(e, MethodBase.GetCurrentMethod()?.Name ?? "");
				_messageService.ShowWarning(e.Message);
				mainView.Close();
			}
		}
	}
}
