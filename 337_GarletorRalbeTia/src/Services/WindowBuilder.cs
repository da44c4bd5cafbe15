using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Commands;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.View;
using Garletor.RalbeTia.ViewModel;

namespace Garletor.RalbeTia.Services
{
	/// <summary>
	/// Builds the tips windows: the welcome flow shown at start-up, a tip among others, and all tips.
	/// </summary>
	internal class WindowBuilder : IWindowBuilder
	{
		private readonly IRalbeTiaService _ralbeTiaService;
		private readonly IRalbeTiaTelemetryRecorder _ralbeTiaTelemetryRecorder;
		private readonly IEventAggregator _eventAggregator;
		private readonly IMessageService _messageService;

		public WindowBuilder(IRalbeTiaService ralbeTiaService, IRalbeTiaTelemetryRecorder ralbeTiaTelemetryRecorder, IEventAggregator eventAggregator, IMessageService messageService)
		{
			_ralbeTiaService = ralbeTiaService;
			_ralbeTiaTelemetryRecorder = ralbeTiaTelemetryRecorder;
			_eventAggregator = eventAggregator;
			_messageService = messageService;
		}

		/// <summary>
		/// The welcome page, from which the new tips follow.
		/// </summary>
		public IHostWindow BuildRalbeTiaFlow(string welcomeText, string welcomeLinkText, string welcomeLink, List<ITipViewModel> newTips)
		{
			var window = new HostWindow();
			var closeCommand = new CloseCommand(window);
			var openLinkCommand = new DelegateCommand(() => OpenLink(welcomeLink), () => !string.IsNullOrEmpty(welcomeLink));
			var welcomeTitle = _ralbeTiaService.RalbeTiaContent?.WelcomeTitle;
			var timeTracker = new TimeTracker(_ralbeTiaService.Settings.GetSeenTipTime());
			window.ViewModel = new HostViewModel(_eventAggregator, new List<IRalbeTiaViewModel>
			{
				new WelcomeViewModel(_eventAggregator, closeCommand, openLinkCommand, welcomeText, welcomeLinkText, welcomeTitle),
				new TipsWizardViewModel(_eventAggregator, closeCommand, timeTracker, newTips, 0)
			});
			return window;
		}

		/// <summary>
		/// The tip at the index, with the others of the list a step away and all tips one click away.
		/// </summary>
		public IHostWindow BuildShowTipFlow(List<ITipViewModel> newTips, int currentTipIndex, ITimeTracker timeTracker)
		{
			var window = new HostWindow();
			var closeCommand = new CloseCommand(window);
			window.ViewModel = new HostViewModel(_eventAggregator, new List<IRalbeTiaViewModel>
			{
				new TipsWizardViewModel(_eventAggregator, closeCommand, timeTracker, newTips, currentTipIndex),
				new AllTipsViewModel(_eventAggregator, closeCommand, GetAllTips())
			});
			return window;
		}

		/// <summary>
		/// All tips; null when there are none. Without the tips' content there is nothing to show, which
		/// throws <see cref="ArgumentNullException"/>.
		/// </summary>
		public IHostWindow BuildShowAllTipsFlow()
		{
			var allTips = GetAllTips();
			if (!allTips.Any())
			{
				return null;
			}

			var window = new HostWindow();
			var closeCommand = new CloseCommand(window);
			var timeTracker = new TimeTracker(_ralbeTiaService.Settings.GetSeenTipTime());
			window.ViewModel = new HostViewModel(_eventAggregator, new List<IRalbeTiaViewModel>
			{
				new AllTipsViewModel(_eventAggregator, closeCommand, allTips),
				new TipsWizardViewModel(_eventAggregator, closeCommand, timeTracker, new List<ITipViewModel>(), 0)
			});
			return window;
		}

		private List<IClickableTipViewModel> GetAllTips()
		{
			var provider = _ralbeTiaService.Provider;
			if (provider == null)
			{
				throw new ArgumentNullException(nameof(IRalbeTiaService.RalbeTiaContent));
			}

			return provider.GetAllTips();
		}

		private void OpenLink(string url)
		{
			try
			{
				Process.Start(url);
				_ralbeTiaTelemetryRecorder.RecordWelcomeLinkOpened(url);
			}
			catch (Exception e) when (e is System.ComponentModel.Win32Exception || e is InvalidOperationException)
			{
				_messageService.ShowError(string.Format(StringResources.OpenLinkFailed, url, e.Message));
			}
		}
	}
}
