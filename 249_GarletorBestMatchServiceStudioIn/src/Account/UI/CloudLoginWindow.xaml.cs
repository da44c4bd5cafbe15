/*
 * Hosts the cloud login view model in a dialog and ties its lifetime to the account work it
 * starts. SetData must run first: it builds the view model, makes it the DataContext and selects
 * the first view, and every later handler reads ViewModel from that DataContext. WindowClosing can
 * cancel the close. Once the window is closed, Window_Closed finishes pending account work, logs
 * out if needed, may start the license check and publishes a closed event. Async view model calls
 * run synchronously through the joinable task factory, so each step completes before the next one
 * starts.
 */
using System;
using System.ComponentModel;
using Microsoft.Extensions.Logging;
using Garletor.BestMatchServiceStudioIntegration.Common.Account.UI.Views;
using Garletor.BestMatchServiceStudioIntegration.Common.Events;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Threading;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.UI
{
	/// <inheritdoc cref="DisplayWindow" />
	/// <inheritdoc cref="IWindow{T}"/>
	public partial class CloudLoginWindow : DisplayWindow, IWindow<CloudLoginDialogData>
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly ILoginViewModelFactory _loginViewModelFactory;
		private readonly ILicensingService _licensingService;
		private readonly IJoinableTaskFactory _joinableTaskFactory;
		private readonly IMessageService _messageService;
		/// <summary>
		/// Copied from the dialog data in SetData and read only in Window_Closed, where it decides
		/// whether the startup license check runs.
		/// </summary>
		private bool _triggerLicenseCheck;

		/// <summary>
		/// Initializes the window.
		/// </summary>
		/// <param name="messageService">The message service.</param>
		/// <param name="eventAggregator">The event aggregator.</param>
		/// <param name="loginViewModelFactory">The login view model factory.</param>
		/// <param name="licensingService">The licensing service.</param>
		/// <param name="joinableTaskFactory">The joinable task factory.</param>
		/// <param name="loggerFactory">The logger factory.</param>
		public CloudLoginWindow(
			IMessageService messageService,
			IEventAggregator eventAggregator,
			ILoginViewModelFactory loginViewModelFactory,
			ILicensingService licensingService,
			IJoinableTaskFactory joinableTaskFactory,
			ILoggerFactory loggerFactory)
			: base(loggerFactory)
		{
			InitializeComponent();

			_messageService = messageService;
			_eventAggregator = eventAggregator;
			_loginViewModelFactory = loginViewModelFactory;
			_licensingService = licensingService;
			_joinableTaskFactory = joinableTaskFactory;
		}

		/// <summary>
		/// Gets the view model.
		/// </summary>
		private ILoginViewModel ViewModel => DataContext as ILoginViewModel;

		/// <inheritdoc/>
		public void SetData(CloudLoginDialogData model)
		{
			_triggerLicenseCheck = model.TriggerLicenseCheck;

			var closeCommand = new RelayCommand(
				execute: () =>
				{
					// Pending account work is awaited to completion before closing, so the close
					// result reflects a settled login state.
					_joinableTaskFactory.Run(async () =>
					{
						await ViewModel.AccountsLogin.EnsureWorkIsFinishedAsync(false);
					});
					// HasLoggedAccount is passed to the close command, so the window's outcome
					// depends on whether an account ended up logged in.
					new WindowCloseCommand(this).Execute(ViewModel.AccountsLogin.HasLoggedAccount);
				});

			var viewModel = _loginViewModelFactory.GetLoginViewModel();
			viewModel.CommandClose = closeCommand;
			DataContext = viewModel;
			_joinableTaskFactory.Run(viewModel.SelectViewAsync);
		}

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			ViewModel.Dispose();
			(Resources["Auth0View"] as LoginAuth0View)?.Dispose();
			base.Dispose(disposing);
		}

		/// <inheritdoc/>
		private void Window_Closed(object sender, EventArgs e)
		{
			_joinableTaskFactory.Run(async () =>
			{
				// Unlike the close command, this waits with true, and the logout check below
				// starts only after this wait returns.
				await ViewModel.AccountsLogin.EnsureWorkIsFinishedAsync(true);
			});
			_joinableTaskFactory.Run(ViewModel.AccountsLogin.LogoutIfNeededAsync);

			if (_triggerLicenseCheck)
			{
				_licensingService.StartupLicenseCheck(false);
			}
			_eventAggregator.Publish(new CloudLoginDialogClosedEvent());
		}

		/// <inheritdoc/>
		private void WindowClosing(object sender, CancelEventArgs e)
		{
			var valid = true;

			if (ViewModel.AccountsLogin.IsPartialLogin)
			{
				// A partial login lets the user choose, and any answer other than Yes keeps the
				// window open.
				valid = _messageService.AskYesNoQuestion(StringResources.LC_ValidationRequired, StringResources.LC_LoginWindow_Title) == Buttons.Yes;
			}

			var ipRestricted = _joinableTaskFactory.Run(ViewModel.IsIpRestrictedAsync);
			if (ipRestricted)
			{
				// An IP restriction overrides a Yes answer from the question above, so the window
				// always stays open while the restriction is reported.
				valid = false;
				_messageService.ShowWarning(StringResources.LC_LoginMessages_IpRestricted, StringResources.LC_LoginWindow_Title);
			}

			e.Cancel = !valid;
		}
	}
}
