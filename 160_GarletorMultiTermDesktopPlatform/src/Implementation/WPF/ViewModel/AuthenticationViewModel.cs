using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services;
using Garletor.MultiTerm.Desktop.Platform.MVVM;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Model;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
    /// <summary>
    /// The sign-in part of the server screens: the server's ways of signing in, and for the one chosen
    /// the view model that takes the user's name and password (Windows sign-in or the server's own
    /// users). Credentials set before a way is chosen choose the way that fits them.
    /// </summary>
    public class AuthenticationViewModel : ViewModelBase
    {
        private readonly bool _showSignIn;
        private readonly IMessageService _messageService;
        private readonly ILog _log;
        private UserCredentials _userCredentials;
        private bool _rememberCredential;

        public AuthenticationViewModel(bool showSignIn, ICommand closeCommand, IMessageService messageService, ILoggerFactory loggerFactory)
        {
            _showSignIn = showSignIn;
            CloseCommand = closeCommand;
            _messageService = messageService;
            _log = loggerFactory.GetLogger(typeof(AuthenticationViewModel).Name);
        }

        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Set while the server is being changed, so the credentials shown belong to the old server.
        /// </summary>
        public bool ChangingServer { get; set; }

        public ObservableCollection<IdentityProvider> IdentityProviders
        {
            get { return Get(() => IdentityProviders); }
            private set { Set(() => IdentityProviders, value); }
        }

        public IdentityProvider SelectedIdentityProvider
        {
            get { return Get(() => SelectedIdentityProvider); }
            set
            {
                Set(() => SelectedIdentityProvider, value);
                CurrentViewModel = CreateViewModel(value);
            }
        }

        /// <summary>
        /// The view model of the chosen way of signing in; null for none, or for single sign-on.
        /// </summary>
        public IAuthenticationViewModel CurrentViewModel
        {
            get { return Get(() => CurrentViewModel); }
            private set
            {
                Set(() => CurrentViewModel, value);
                if (value != null)
                {
                    value.Initialize(_userCredentials);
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
                IdentityProvider provider = ProviderFor(value);
                if (provider != null && provider != SelectedIdentityProvider)
                {
                    SelectedIdentityProvider = provider;
                }
                else if (CurrentViewModel != null)
                {
                    CurrentViewModel.Initialize(value);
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
        /// Shows the ways of signing in given and chooses the one that fits the credentials, else the first.
        /// </summary>
        public void Initialize(ObservableCollection<IdentityProvider> identityProviders)
        {
            IdentityProviders = identityProviders;
            SelectedIdentityProvider = ProviderFor(_userCredentials) ?? identityProviders?.FirstOrDefault();
        }

        /// <summary>
        /// Asks the server for its ways of signing in; a server that cannot be reached offers none.
        /// </summary>
        public void Initialize(Uri server)
        {
            ObservableCollection<IdentityProvider> providers = null;
            if (server != null)
            {
                try
                {
                    providers = IdentityProviderHelpers.GetIdentityProviders(server);
                }
                catch (Exception ex)
                {
                    _log.Warn("Failed to get the identity providers of " + server, ex);
                }
            }

            Initialize(providers);
        }

        /// <summary>
        /// Whether the credentials entered can be used; with <paramref name="addMessages"/> the user is
        /// told what is missing.
        /// </summary>
        public bool Validate(bool addMessages)
        {
            if (CurrentViewModel == null)
            {
                return false;
            }

            string errorMessage;
            if (CurrentViewModel.ValidateUserCredentials(out errorMessage))
            {
                return true;
            }

            if (addMessages && !string.IsNullOrEmpty(errorMessage))
            {
                _messageService.ShowError(errorMessage);
            }
            return false;
        }

        private IdentityProvider ProviderFor(UserCredentials credentials)
        {
            if (credentials == null || IdentityProviders == null)
            {
                return null;
            }

            IdentityProviderType type = credentials.UserType == UserManagerTokenType.CustomUser
                ? IdentityProviderType.GarletorAuthentication
                : IdentityProviderType.WindowsAuthentication;
            return IdentityProviders.FirstOrDefault(p => p.Type == type);
        }

        private IAuthenticationViewModel CreateViewModel(IdentityProvider provider)
        {
            if (provider == null)
            {
                return null;
            }

            switch (provider.Type)
            {
                case IdentityProviderType.WindowsAuthentication:
                    return new WinAuthLoginViewModel(_showSignIn);
                case IdentityProviderType.GarletorAuthentication:
                    return new GarletorAuthLoginViewModel(_showSignIn);
                default:
                    return null;
            }
        }
    }
}
