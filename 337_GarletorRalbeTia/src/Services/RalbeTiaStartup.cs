/*
 * Shows the welcome tips flow as a modal dialog after a license-activated event. Execute only
 * subscribes to the event. Each event sets the default UI culture, then stops if there is no
 * provider, no welcome tips, or the settings say not to show the flow. Otherwise it builds the
 * window with the content's welcome texts and registers it with the studio window. It records
 * visited pages when the window closes, then switches off the first-start setting.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.Events;
using Garletor.Platform.Interfaces.Services;
using Garletor.RalbeTia.Interfaces;

namespace Garletor.RalbeTia.Services
{
	internal class RalbeTiaStartup : IStudioStartupAction
	{
		private readonly IResourceService _resourceService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IRalbeTiaTelemetryRecorder _ralbeTiaTelemetryRecorder;
		private readonly IStudioWindow _studioWindow;
		private readonly IRalbeTiaService _ralbeTiaService;
		private readonly IWindowBuilder _windowBuilder;
		private readonly IWindowOwner _windowOwner;

		public RalbeTiaStartup(IResourceService resourceService, IEventAggregator eventAggregator, IRalbeTiaTelemetryRecorder ralbeTiaTelemetryRecorder, IStudioWindow studioWindow, IRalbeTiaService ralbeTiaService, IWindowBuilder windowBuilder, IWindowOwner windowOwner)
		{
			_resourceService = resourceService;
			_eventAggregator = eventAggregator;
			_ralbeTiaTelemetryRecorder = ralbeTiaTelemetryRecorder;
			_studioWindow = studioWindow;
			_ralbeTiaService = ralbeTiaService;
			_windowBuilder = windowBuilder;
			_windowOwner = windowOwner;
		}
		public void Execute()
		{
			// Every activation event runs the flow again, so whether anything shows is left to the
			// settings check.
			_eventAggregator.GetEvent<LicenseActivated>().Subscribe(e => OnStudioLicenseActivated());
		}

		void OnStudioLicenseActivated()
		{
			Action action = () => StartRalbeTiaFlow(_studioWindow);

			action.Invoke();
		}

		private void StartRalbeTiaFlow(IStudioWindow window)
		{
			CultureInfo.DefaultThreadCurrentUICulture = _resourceService.UILanguage;
			var provider = _ralbeTiaService.Provider;
			if (provider == null)
			{
				return;
			}

			var tipList = provider.GetWelcomeWizardTips();
			// The tip list is built before the settings are consulted, so the tips are read even
			// when showing is disabled.
			if (!tipList.Any() || !_ralbeTiaService.Settings.IsConfiguredToShowRalbeTia())
			{
				return;
			}

			var ralbeTiaWindow = _windowBuilder.BuildRalbeTiaFlow(
					_ralbeTiaService.RalbeTiaContent.WelcomeText,
					_ralbeTiaService.RalbeTiaContent.WelcomeLinkText,
					_ralbeTiaService.RalbeTiaContent.WelcomeLink, tipList);
			_windowOwner.Register(window.NativeWindow, ralbeTiaWindow as Window);
			// The handler reads the visited pages from the window's own view model, so the
			// recorded pages are those of this dialog only.
			ralbeTiaWindow.Closing += (a, e) =>
					{
						_ralbeTiaTelemetryRecorder.RecordRalbeTiaFlow("RalbeTia - Welcome", ralbeTiaWindow.ViewModel.GetVisitedPages());
					};

			// This blocks until the dialog is dismissed, so the setting below is changed only
			// after the user has seen the flow.
			ralbeTiaWindow.ShowDialog();
			ralbeTiaWindow.Close();
			_ralbeTiaService.Settings.ConfigureShowFirstStartUpRalbeTia(false);
		}

	}
}
