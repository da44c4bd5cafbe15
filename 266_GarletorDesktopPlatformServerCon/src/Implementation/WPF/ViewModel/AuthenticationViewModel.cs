using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
	/// <summary>
	/// The sign-in part of the add/edit server wizard and of the sign-in window: the ways of signing in to
	/// the server (its own users and Windows, then each single sign-on provider the server lists), the view
	/// model of the one chosen, and the sign-in itself. A sign-in that succeeds runs the logged-in command.
	/// </summary>
	public class AuthenticationViewModel : ViewModelBase
	{
		private const string GarletorAuthenticationName = "garletorAuth";
		private const string WindowsAuthenticationName = "winAuth";
		private const string Scopes = "ManagementRestApi ProjectServerRestApi TMServerRestApi MultiTermRestApi";

		private readonly bool _showLoginButton;
		private readonly IClientCreator _clientCreator;
		private readonly IServerLoginService _serverLoginService;
		private readonly IIdentityInfoCache _identityInfoCache;
		private readonly ICommand _loggedInCommand;
		private readonly IMessageService _messageService;
		private readonly ILoggerFactory _loggerFactory;
		private readonly ILogger<AuthenticationViewModel> _log;
		private UserCredentials _userCredentials;
		private bool _rememberCredential;

		public AuthenticationViewModel(bool showLoginButton, IClientCreator clientCreator, IServerLoginService serverLoginService, IIdentityInfoCache identityInfoCache,
			ICommand loggedInCommand, IMessageService messageService, ILoggerFactory loggerFactory)
		{
			_showLoginButton = showLoginButton;
			_clientCreator = clientCreator;
			_serverLoginService = serverLoginService;
			_identityInfoCache = identityInfoCache;
			_loggedInCommand = loggedInCommand;
			_messageService = messageService;
			_loggerFactory = loggerFactory;
			_log = loggerFactory.CreateLogger<AuthenticationViewModel>();
			LoginCommand = new RelayCommand(async () =>
			{
				if (Validate(true))
				{
					await DoLoginAsync();
				}
			});
		}

		/// <summary>
		/// Signs in from the window's sign-in button.
		/// </summary>
		public ICommand LoginCommand { get; }

		public Uri Server { get; private set; }

		public bool IsInProgress
		{
			get { return Get<bool>(() => IsInProgress); }
			set { Set(() => IsInProgress, value); }
		}

		public List<IdentityProviderResponse> IdentityProviders
		{
			get { return Get<List<IdentityProviderResponse>>(() => IdentityProviders); }
			private set { Set(() => IdentityProviders, value); }
		}

		public IdentityProviderResponse SelectedIdentityProvider
		{
			get { return Get<IdentityProviderResponse>(() => SelectedIdentityProvider); }
			set
			{
				Set(() => SelectedIdentityProvider, value);
				CurrentViewModel = CreateViewModel(value);
			}
		}

		/// <summary>
		/// The view model of the way of signing in chosen; it shows the credentials set before only
		/// where they are of its kind.
		/// </summary>
		public IAuthenticationViewModel CurrentViewModel
		{
			get { return Get<IAuthenticationViewModel>(() => CurrentViewModel); }
			private set
			{
				Set(() => CurrentViewModel, value);
				if (value != null)
				{
					value.Initialize(ProviderNameFor(_userCredentials) == SelectedIdentityProvider?.Name ? _userCredentials : null);
					value.RememberCredential = _rememberCredential;
				}
			}
		}

		public UserCredentials UserCredentials
		{
			get { return CurrentViewModel != null ? CurrentViewModel.GetUserCredentials() : _userCredentials; }
			set
			{
				_userCredentials = value;
				var provider = IdentityProviders?.FirstOrDefault(p => p.Name == ProviderNameFor(value));
				if (provider != null && provider != SelectedIdentityProvider)
				{
					SelectedIdentityProvider = provider;
				}
				else
				{
					CurrentViewModel?.Initialize(provider != null ? value : null);
				}
			}
		}

		public bool RememberCredential
		{
			get { return CurrentViewModel != null ? CurrentViewModel.RememberCredential : _rememberCredential; }
			set
			{
				_rememberCredential = value;
				if (CurrentViewModel != null)
				{
					CurrentViewModel.RememberCredential = value;
				}
			}
		}

		/// <summary>
		/// Offers the server's ways of signing in: its own users, Windows, then the single sign-on
		/// providers given, or, where none are given, those the server lists. The way that fits the
		/// credentials set before is chosen, else the first.
		/// </summary>
		public void Initialize(Uri server, List<IdentityProviderResponse> identityProviders)
		{
			Server = server;
			if (identityProviders == null && server != null)
			{
				try
				{
					var authClient = _clientCreator.GetOpenClient<IAuthClient, AuthClient>(server.ToString());
					identityProviders = authClient.GetIdentityProvidersAsync().GetAwaiter().GetResult();
				}
				catch (Exception e)
				{
					_log.LogError(e, "Error when getting provider list");
				}
			}

			var providers = new List<IdentityProviderResponse>
			{
				new IdentityProviderResponse { Name = GarletorAuthenticationName, DisplayName = StringResources.IdentityProvider_GarletorAuthentication },
				new IdentityProviderResponse { Name = WindowsAuthenticationName, DisplayName = StringResources.IdentityProvider_WindowsAuthentication },
			};
			providers.AddRange(identityProviders ?? Enumerable.Empty<IdentityProviderResponse>());
			IdentityProviders = providers;
			SelectedIdentityProvider = providers.FirstOrDefault(p => p.Name == ProviderNameFor(_userCredentials)) ?? providers[0];
		}

		/// <summary>
		/// Whether the credentials entered can be used; with <paramref name="showMessages"/> the user is
		/// told what is missing.
		/// </summary>
		public bool Validate(bool showMessages)
		{
			if (CurrentViewModel == null)
			{
				return false;
			}

			if (CurrentViewModel.ValidateUserCredentials(out var errorMessage))
			{
				return true;
			}

			if (showMessages && !string.IsNullOrEmpty(errorMessage))
			{
				_messageService.ShowError(errorMessage);
			}
			return false;
		}

		/// <summary>
		/// Signs in to the server with the credentials entered (single sign-on credentials carry the
		/// access token the browser sign-in gave) and runs the logged-in command when the server issued
		/// an access token; a failed sign-in is told to the user and kept as the server's last error.
		/// </summary>
		public async Task DoLoginAsync()
		{
			var credentials = CurrentViewModel.GetUserCredentials();
			if (credentials.UserType != UserManagerTokenType.Saml2User)
			{
				IsInProgress = true;
				try
				{
					var loginResponse = await _serverLoginService.LoginAsync(Server.AbsoluteUri, credentials, Scopes);
					if (string.IsNullOrEmpty(loginResponse?.AccessToken))
					{
						_messageService.ShowError(StringResources.ServersDialog_InvalidCredentials);
						return;
					}
					CurrentViewModel.SetLoginResult(loginResponse);
				}
				catch (Exception e)
				{
					_log.LogError(e, "Server login failed");
					_identityInfoCache.SetIdentityInfoConnectionError(Server.AbsoluteUri, e);
					_messageService.ShowError(e.Message);
					return;
				}
				finally
				{
					IsInProgress = false;
				}
			}

			_loggedInCommand.Execute(true);
		}

		private static string ProviderNameFor(UserCredentials credentials)
		{
			switch (credentials?.UserType)
			{
				case UserManagerTokenType.CustomUser:
					return GarletorAuthenticationName;
				case UserManagerTokenType.WindowsUser:
				case UserManagerTokenType.CustomWindowsUser:
					return WindowsAuthenticationName;
				default:
					return null;
			}
		}

		private IAuthenticationViewModel CreateViewModel(IdentityProviderResponse provider)
		{
			switch (provider?.Name)
			{
				case null:
					return null;
				case GarletorAuthenticationName:
					return new GarletorAuthViewModel();
				case WindowsAuthenticationName:
					return new WinAuthViewModel();
				default:
					var ssoViewModel = new SsoAuthViewModel(_showLoginButton, _messageService, _loggerFactory.CreateLogger<SsoAuthViewModel>());
					ssoViewModel.SetUrl(provider.SigninUrl);
					return ssoViewModel;
			}
		}
	}
}
