using System;
using System.Collections.ObjectModel;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation
{
	/// <summary>
	/// The program's server connection service: the kept credentials, their silent renewal and the logon
	/// state as the API has them, and where the user is to be asked, the sign-in window; the manage servers
	/// dialog lets the user add, edit and remove servers. While started it pings the servers whose
	/// connection is not known to work.
	/// </summary>
	internal class ServerConnectionService : IServerConnectionService
	{
		private readonly ServerConnectionServiceForApi _serverConnectionServiceForApi;
		private readonly ServerConnectionStateMonitorThread _serverConnectionStateMonitorThread;
		private readonly IIdentityInfoCache _identityInfoCache;
		private readonly IDisplayService _displayService;
		private readonly IMessageService _messageService;

		public ServerConnectionService(IIdentityInfoCache identityInfoCache, IServerLoginService serverLoginService, IUserManagerClientFactory userManagerClientFactory,
			IDisplayService displayService, IMessageService messageService, ILoggerFactory loggerFactory)
		{
			_serverConnectionServiceForApi = new ServerConnectionServiceForApi(identityInfoCache, serverLoginService, userManagerClientFactory, loggerFactory.CreateLogger<ServerConnectionServiceForApi>());
			_serverConnectionStateMonitorThread = new ServerConnectionStateMonitorThread(identityInfoCache, userManagerClientFactory);
			_identityInfoCache = identityInfoCache;
			_displayService = displayService;
			_messageService = messageService;
		}

		public event EventHandler ServerConnectionsChanged;

		public ReadOnlyCollection<Uri> Servers => _serverConnectionServiceForApi.Servers;

		public bool IsStarted { get; private set; }

		public void Start()
		{
			_serverConnectionStateMonitorThread.Start();
			IsStarted = true;
		}

		public void Stop()
		{
			if (IsStarted)
			{
				_serverConnectionStateMonitorThread.Stop();
				IsStarted = false;
			}
		}

		/// <summary>
		/// The kept credentials, renewed where their token ran out; where there are none that work and
		/// <paramref name="promptUserIfCredentialsNotFound"/> is set, the user signs in.
		/// </summary>
		public UserCredentials GetUserCredentials(Uri server, bool promptUserIfCredentialsNotFound)
		{
			var credentials = _serverConnectionServiceForApi.GetUserCredentials(server, false);
			if (credentials != null || !promptUserIfCredentialsNotFound || server == null)
			{
				return credentials;
			}
			return SignIn(server, _identityInfoCache.GetUserCredentials(server));
		}

		/// <summary>
		/// Where signing in failed (not the connection), the user signs in when asked to.
		/// </summary>
		public LogonStatus EnsureUserLoggedOn(Uri server, bool promptUserIfCredentialsNotFound = true)
		{
			var status = _serverConnectionServiceForApi.EnsureUserLoggedOn(server, promptUserIfCredentialsNotFound);
			if (status != LogonStatus.LogonFailed || !promptUserIfCredentialsNotFound)
			{
				return status;
			}
			return GetUserCredentials(server, true) != null ? LogonStatus.LoggedOn : LogonStatus.LogonFailed;
		}

		/// <summary>
		/// A connection that failed before is told to the user when asked; where signing in failed, the
		/// user signs in as the user required.
		/// </summary>
		public LogonStatus EnsureUserLoggedIn(Uri server, string requiredUserName, UserManagerTokenType requiredUserType, bool showErrorIfConnectionFailedPreviously, string errorMessage)
		{
			var status = _serverConnectionServiceForApi.EnsureUserLoggedIn(server, requiredUserName, requiredUserType, showErrorIfConnectionFailedPreviously, errorMessage);
			if (status == LogonStatus.ConnectionFailed && showErrorIfConnectionFailedPreviously && !string.IsNullOrEmpty(errorMessage))
			{
				_messageService.ShowError(errorMessage);
			}
			if (status != LogonStatus.LogonFailed)
			{
				return status;
			}

			var credentials = SignIn(server, new UserCredentials(requiredUserName, null, requiredUserType));
			return credentials != null && credentials.IsValid(requiredUserName, requiredUserType) ? LogonStatus.LoggedOn : LogonStatus.LogonFailed;
		}

		public void ClearServerUserCredentials(Uri tm)
		{
			_serverConnectionServiceForApi.ClearServerUserCredentials(tm);
			OnServerConnectionsChanged();
		}

		public bool IsServerAvailable(string uri, string originalServerUserName, string serverUserName)
		{
			return _serverConnectionServiceForApi.IsServerAvailable(uri, originalServerUserName, serverUserName);
		}

		/// <summary>
		/// Shows the manage servers dialog; the servers and their credentials may have changed after it.
		/// </summary>
		public bool ShowManageServersDialog()
		{
			if (!_displayService.CanDisplay)
			{
				return false;
			}

			_displayService.ShowDialog<ServersDialog>();
			OnServerConnectionsChanged();
			return true;
		}

		/// <summary>
		/// Shows the sign-in window for the server; the credentials of a sign-in that succeeded are kept
		/// (on disk where the user chose so) and the server is known to be connected.
		/// </summary>
		private UserCredentials SignIn(Uri server, UserCredentials credentials)
		{
			if (!_displayService.CanDisplay)
			{
				return null;
			}

			var loginSettings = new LoginSettings
			{
				Server = server,
				UserCredentials = credentials,
				ShowRememberCredential = true,
				RememberCredential = _identityInfoCache.AreUserCredentialsPersisted(server),
			};
			var result = new ServerLoginDialogController(_displayService).ShowDialog(loginSettings);
			if (result?.DialogResult != true)
			{
				return null;
			}

			_identityInfoCache.SetCredentials(result.Server.ToString(), result.UserCredentials, result.RememberCredential);
			_identityInfoCache.SetIdentityInfoCommunicationStatus(result.Server.AbsoluteUri);
			OnServerConnectionsChanged();
			return result.UserCredentials;
		}

		private void OnServerConnectionsChanged()
		{
			ServerConnectionsChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
