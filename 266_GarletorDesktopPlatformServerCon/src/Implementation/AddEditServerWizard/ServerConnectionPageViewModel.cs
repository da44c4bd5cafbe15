/*
 * Wizard page where the user enters the server address, port and HTTPS choice, and which then
 * fetches the server's identity providers. The three inputs keep each other consistent. A scheme
 * or port typed into the address updates the SSL flag and the port. The SSL flag snaps the port to
 * 80 or 443. Port and SSL changes rewrite the address text through UpdateServerAddress.
 * _isInitializing turns this syncing off while edit mode loads a stored address. SubmitAsync
 * fetches providers only when the server changed or none are cached.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;
using GARLETOR.ApiClientSDK.GS;
using System.Threading.Tasks;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.AddEditServerWizard
{
	/// <summary>
	/// This is the wizard page to hold the server connection part of the add wizard.
	/// </summary>
	internal class ServerConnectionPageViewModel : AbstractWizardPageViewModel<AddEditServerWizardData>
	{
		private const int DefaultServerPort = 80;
		private const int DefaultSslServerPort = 443;
		private const string PortSeparator = ":";
		private const string RootPath = "/";
		private readonly ILogger<ServerConnectionPageViewModel> _log;
		private readonly ILoggerFactory _loggerFactory;
		private readonly IClientCreator _clientCreator;
		private readonly IMessageService _messageService;
		private bool _isInitializing;

		public ServerConnectionPageViewModel(IClientCreator clientCreator, IMessageService messageService, ILoggerFactory loggerFactory)
		{
			_clientCreator = clientCreator;
			_messageService = messageService;
			_loggerFactory = loggerFactory;
			_log = _loggerFactory.CreateLogger<ServerConnectionPageViewModel>();

			PageTitle = StringResources.ServerConnectionWizardPage_Name;
			PageDescription = StringResources.ServerConnectionWizardPage_Description;
			IsRequired = true;

			ServerAddress = string.Empty;
			ServerPort = DefaultServerPort;
			UseSecureConnection = false;
		}

		public override string HelpId => HelpID_Desktop.Add_Edit_GARLETOR_Server;

		public bool IsInProgress
		{
			get { return Get<bool>(() => IsInProgress); }
			set { Set(() => IsInProgress, value); }
		}

		public string ServerAddress
		{
			get { return Get<string>(() => ServerAddress); }
			set { SetServerAddress(value); }
		}

		public int ServerPort
		{
			get { return Get<int>(() => ServerPort); }
			set { SetServerPort(value); }
		}

		public bool UseSecureConnection
		{
			get { return Get<bool>(() => UseSecureConnection); }
			set { SetUseSecureConnection(value); }
		}

		public Uri ValidatedServerAddress { get; set; }

		private bool ServerAddressHasScheme
		{
			get
			{
				var serverAddressLowerCase = ServerAddress.ToLowerInvariant();
				return serverAddressLowerCase.StartsWith(Uri.UriSchemeHttp + Uri.SchemeDelimiter)
					|| serverAddressLowerCase.StartsWith(Uri.UriSchemeHttps + Uri.SchemeDelimiter);
			}
		}

		private string ServerAddressWithScheme
		{
			get
			{
				if (string.IsNullOrEmpty(ServerAddress))
					return string.Empty;

				if (ServerAddressHasScheme)
					return ServerAddress;
				return (UseSecureConnection ? Uri.UriSchemeHttps : Uri.UriSchemeHttp) + Uri.SchemeDelimiter + ServerAddress;
			}
		}

		public override void SetSharedData(AddEditServerWizardData data)
		{
			base.SetSharedData(data);
			// Initialize based on our shared data
			if (data.WizardMode == AddEditServerWizardMode.EditServer)
			{
				Initialize(data.ServerAddress);
			}
		}

		public override async Task<bool> SubmitAsync()
		{
			if (!ValidateServerAddress())
			{
				return false;
			}

			// Uri equality compares the addresses, and a null stored address compares unequal. A
			// changed server throws away the cached providers so they are fetched again.
			_model.ServerChanged = _model.ServerAddress != ValidatedServerAddress;
			if (_model.ServerChanged)
				_model.IdentityProviders = null;

			if (_model.IdentityProviders != null)
				return true;

			_model.ServerAddress = ValidatedServerAddress;

			IsInProgress = true;
			// Failures are logged and swallowed. A null provider list afterwards is what produces
			// the communication error shown to the user.
			try
			{
				var authClient = _clientCreator.GetOpenClient<IAuthClient, AuthClient>(_model.ServerAddress.ToString());
				_model.IdentityProviders = await authClient.GetIdentityProvidersAsync();
			}
			catch (Exception e)
			{
				_log.LogError(e, "Error when getting provider list");
			}
			IsInProgress = false;

			if (_model.IdentityProviders == null)
			{
				_messageService.ShowError(StringResources.ServersDialog_CommunicationError);
				return false;
			}

			return true;
		}

		internal bool ValidateServerAddress()
		{
			// Entered values must be checked for validity
			string errorMessage;

			// The trimmed copy goes by ref to ValidateServer, which may rewrite it before GetUri
			// builds ValidatedServerAddress. The ServerAddress property itself stays unchanged.
			var serverAddress = ServerAddress.Trim();

			// Check the server name
			if (!ServerConnectionHelpers.ValidateServer(ref serverAddress, out errorMessage))
			{
				_messageService.ShowError(errorMessage);
				return false;
			}

			// Check the port
			if (!ServerConnectionHelpers.ValidatePortNumber(ServerPort, out errorMessage))
			{
				_messageService.ShowError(errorMessage);
				return false;
			}

			try
			{
				ValidatedServerAddress = ServerConnectionHelpers.GetUri(serverAddress, ServerPort, UseSecureConnection);
			}
			catch (Exception e)
			{
				_messageService.ShowError(e.Message);
				return false;
			}

			return true;
		}

		private void Initialize(Uri serverAddress)
		{
			_isInitializing = true;
			try
			{
				ServerAddress = serverAddress.Host + serverAddress.AbsolutePath;
				ServerPort = serverAddress.Port;
				UseSecureConnection = serverAddress.Scheme == "https";
				UpdateServerAddress();
			}
			finally
			{
				_isInitializing = false;
			}
		}

		private void SetServerAddress(string serverAddress)
		{
			Set(() => ServerAddress, serverAddress);

			// Text that cannot be parsed yet, such as a half-typed address, is stored without
			// touching the other fields.
			if (_isInitializing || !Uri.TryCreate(ServerAddressWithScheme, UriKind.Absolute, out var uri))
			{
				return;
			}

			var uriScheme = uri.Scheme.ToLowerInvariant();

			if (uriScheme == Uri.UriSchemeHttp && UseSecureConnection)
			{
				UseSecureConnection = false;
			}
			else if (uriScheme == Uri.UriSchemeHttps && !UseSecureConnection)
			{
				UseSecureConnection = true;
			}

			// A scheme-less address with no port parses with the scheme's default port. So typing
			// "host" while the port is 8080 resets the port to 80, or to 443 with SSL on.
			if (uri.Port != ServerPort)
			{
				ServerPort = uri.Port;
			}
		}

		private void SetServerPort(int port)
		{
			Set(() => ServerPort, port);

			if (_isInitializing)
			{
				return;
			}

			if (port == DefaultServerPort && UseSecureConnection)
			{
				UseSecureConnection = false;
			}
			else if (port == DefaultSslServerPort && !UseSecureConnection)
			{
				UseSecureConnection = true;
			}

			UpdateServerAddress();
		}

		private void SetUseSecureConnection(bool useSsl)
		{
			Set(() => UseSecureConnection, useSsl);

			if (_isInitializing)
			{
				return;
			}

			// Toggling SSL snaps the port to that mode's default, discarding a custom port such as
			// 8080.
			if (UseSecureConnection && ServerPort != DefaultSslServerPort)
			{
				ServerPort = DefaultSslServerPort;
			}
			else if (!UseSecureConnection && ServerPort != DefaultServerPort)
			{
				ServerPort = DefaultServerPort;
			}

			UpdateServerAddress();
		}

		private void UpdateServerAddress()
		{
			var serverAddressEntered = ServerAddressWithScheme;
			// Skips normalization when the text does not parse, or when its host is literally
			// "http" or "https", as happens when only a scheme word has been typed.
			if (!Uri.TryCreate(serverAddressEntered, UriKind.Absolute, out var uri) || uri == null || uri.Host == Uri.UriSchemeHttp || uri.Host == Uri.UriSchemeHttps)
			{
				return;
			}

			var scheme = ServerAddressHasScheme
				? (UseSecureConnection ? Uri.UriSchemeHttps : Uri.UriSchemeHttp) + Uri.SchemeDelimiter
				: string.Empty;
			var host = uri.Host;
			var portSeparator = ServerPort == (UseSecureConnection ? DefaultSslServerPort : DefaultServerPort) ? string.Empty : PortSeparator + ServerPort;
			var path = uri.AbsolutePath != RootPath ? uri.AbsolutePath : string.Empty;

			var normalizedServerAddress = scheme + host + portSeparator + path;
			// This check ends the setter chain. Assigning ServerAddress re-enters
			// SetServerAddress, which can set ServerPort and come back here.
			if (normalizedServerAddress != ServerAddress)
			{
				ServerAddress = normalizedServerAddress;
			}
		}
	}
}
