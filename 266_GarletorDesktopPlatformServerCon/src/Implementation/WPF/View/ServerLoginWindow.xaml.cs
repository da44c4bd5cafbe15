using System;
using System.Windows;
using Microsoft.Extensions.Logging;

using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
	internal partial class ServerLoginWindow : DisplayWindow, IWindow<ServerLoginWindowData>
	{
		/// <summary>
		/// Makes sure authentication starts automatically only once, even if OnContentRendered runs
		/// again.
		/// </summary>
		private bool _shown;
		private ServerLoginWindowData _windowData;

		private readonly IClientCreator _clientCreator;
		private readonly IIdentityInfoCache _identityInfoCache;
		private readonly IServerLoginService _serverLoginService;
		private readonly IMessageService _messageService;

		private readonly ILogger<ServerLoginWindow> _log;

		public ServerLoginWindow(IClientCreator clientCreator, IIdentityInfoCache identityInfoCache, IServerLoginService serverLoginService, IMessageService messageService, ILoggerFactory loggerFactory)
			: base(loggerFactory)
		{
			InitializeComponent();

			_clientCreator = clientCreator;
			_identityInfoCache = identityInfoCache;
			_serverLoginService = serverLoginService;
			_messageService = messageService;

			_log = loggerFactory.CreateLogger<ServerLoginWindow>();
		}

		/// <summary>
		/// Must be called before the window is shown, because the rendering, focus and close
		/// handlers cast DataContext and use it without a null check.
		/// </summary>
		public void SetData(ServerLoginWindowData model)
		{
			_windowData = model;

			var windowCloseCommand = new WindowCloseCommand(this);
			var viewModel = new ServerLoginWindowViewModel(_identityInfoCache)
			{
				AuthenticationViewModel = new AuthenticationViewModel(true, _clientCreator, _serverLoginService, _identityInfoCache, windowCloseCommand, _messageService, _loggerFactory),
				Server = _windowData.LoginConfig.Server,
				ShowRememberCredential = true,
				AllowServerSelection = _windowData.LoginConfig.AllowServerSelection,
				AllowServerDetailsEditing = _windowData.LoginConfig.AllowServerDetailsEditing
			};

			viewModel.Init(_windowData);

			DataContext = viewModel;
		}

		protected override void OnContentRendered(EventArgs e)
		{
			base.OnContentRendered(e);

			SelectServer();

			var viewModel = (DataContext as ServerLoginWindowViewModel);

			// When the user cannot choose a server, authentication starts straight away against
			// the configured server.
			if (!_shown && !viewModel.AllowServerSelection)
			{
				_shown = true;
				viewModel.AuthenticationViewModel.Initialize(viewModel.Server, null);
			}
		}

		private void AuthenticationView_GotFocus(object sender, RoutedEventArgs e)
		{
			var viewModel = (DataContext as ServerLoginWindowViewModel);
			viewModel.ChangeServer();
		}

		private void SelectServer()
		{
			var viewModel = (DataContext as ServerLoginWindowViewModel);
			if (viewModel.Server == null)
			{
				return;
			}

			// Items are matched by AbsoluteUri. If no item matches, the current selection is left
			// as it is.
			var index = ServersComboBox.Items.IndexOf(viewModel.Server.AbsoluteUri);
			if (index != -1)
			{
				ServersComboBox.SelectedIndex = index;
			}
		}

		private void WindowClosed(object sender, EventArgs e)
		{
			var viewModel = (DataContext as ServerLoginWindowViewModel);

			UserCredentials userCredentials = null;
			// Reading the credentials can throw. The failure is logged, and the result is still
			// built with null credentials.
			try
			{
				userCredentials = viewModel.UserCredentials;
			}
			catch (Exception ex)
			{
				_log.LogWarning(ex, "Failed to get user credentials.");
			}

			// This is written on every close, including a cancel, so the caller's windowData
			// always receives a result.
			_windowData.LoginResult = new LoginDialogResult
			{
				Server = viewModel.Server,
				UserCredentials = userCredentials,
				RememberCredential = viewModel.RememberCredential,
				DialogResult = DialogResult
			};
		}
	}
}
