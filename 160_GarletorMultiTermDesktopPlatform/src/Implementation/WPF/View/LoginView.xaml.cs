/*
 * Code-behind for the login window. The constructor builds a LoginViewModel from LoginSettings,
 * sharing one close command with the authentication view model, and sets it as the data context.
 * When the window loads, it selects the configured server in the combo box. If server selection is
 * off, it also starts authentication for that server once. When the server address field loses
 * focus, a server change is triggered if editing is allowed.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Services;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Commands;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View
{
    /// <summary>
    /// Interaction logic for LoginView.xaml
    /// </summary>
    partial class LoginView : IDisposable
    {
        #region Private
        /// <summary>
        /// Guards Window_Loaded so authentication is initialised at most once, even if Loaded fires
        /// again.
        /// </summary>
        private bool _shown;
        #endregion

        #region Constructors

        /// <summary>
        /// Uses the global message service for showing errors.
        /// </summary>
        public LoginView(LoginSettings loginSettings) : this(loginSettings, GlobalServices.MessageService)
        {
        }

        public LoginView(LoginSettings loginSettings, IMessageService messageService)
        {
            InitializeComponent();
            // One close command instance is given to both the login and authentication view
            // models, so either can close this window.
            WindowCloseCommand closeCommand = new WindowCloseCommand(this);
            LoginViewModel loginViewModel = new LoginViewModel()
            {
                CloseCommand = closeCommand,
                AuthenticationViewModel = new AuthenticationViewModel(true, closeCommand,messageService,new LoggerFactoryAdapter()),
                Server = loginSettings.Server,
                ShowRememberCredential = true,
                AllowServerSelection = loginSettings.AllowServerSelection,
                AllowServerDetailsEditing = loginSettings.AllowServerDetailsEditing,
            };

            // When credentials are supplied, the remember flag follows whether they are already
            // persisted for the server; otherwise the caller's setting is used.
            if (loginSettings.UserCredentials != null)
            {
                loginViewModel.UserCredentials = loginSettings.UserCredentials;
                loginViewModel.RememberCredential = IdentityInfoCacheHelpers.AreUserCredentialsPersisted(loginSettings.Server);
            }
            else
            {
                loginViewModel.RememberCredential = loginSettings.RememberCredential;
            }

            if (loginSettings.AllowServerSelection)
            {
                loginViewModel.Servers = IdentityInfoCacheHelpers.GetServers().ToArray();
                // The supplied address is prefilled as text only when the cache has no servers to
                // list.
                if(loginViewModel.Servers?.Length == 0 && loginSettings.Server != null)
                    loginViewModel.ServerAddress = loginSettings.Server.AbsoluteUri;
            }
            DataContext = loginViewModel;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion

        #region Private Methods

        private void SelectServer()
        {
            LoginViewModel loginViewModel = this.DataContext as LoginViewModel;
            if (loginViewModel.Server == null)
            {
                return;
            }
            // Items are matched by the AbsoluteUri string, so an address that is not listed leaves
            // the selection unchanged.
            int index = ServersComboBox.Items.IndexOf(loginViewModel.Server.AbsoluteUri);
            if (index != -1)
            {
                ServersComboBox.SelectedIndex = index;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SelectServer();

            LoginViewModel loginViewModel = this.DataContext as LoginViewModel;
            // With server selection on, authentication is not started here.
            if (_shown ||
                loginViewModel.AllowServerSelection)
            {
                return;
            }
            _shown = true;

            loginViewModel.AuthenticationViewModel.Initialize(loginViewModel.Server);
        }

        private void OnServerAddressLostFocus(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as LoginViewModel;
            if (viewModel.AllowServerDetailsEditing)
            {
                viewModel.ChangeServer();
            }
        }

        #endregion
    }
}
