namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Garletor.MultiTerm.Desktop.Platform.MVVM;
    using Garletor.MultiTerm.Desktop.Platform.WPF.Command;
    using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;

    public class LoginViewModel : ViewModelBase
    {
        /// <summary>
        /// The standard server HTTP port number.
        /// </summary>
        private readonly int DefaultServerPort = 80;

        /// <summary>
        /// The standard server HTTPS port number.
        /// </summary>
        private readonly int DefaultSslServerPort = 443;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginViewModel"/> class.
        /// </summary>
        public LoginViewModel()
        {
            // AuthenticationViewModel is still null here, so the ChangingServer writes in these
            // setters are skipped.
            this.ServerPort = this.DefaultServerPort;
            this.UseSecureConnection = false;
            // AuthenticationViewModel must be assigned before the command's CanExecute is queried,
            // because CanExecuteLogin calls into it.
            this.LoginCommand = new RelayCommand<Window>(this.Login, this.CanExecuteLogin);
        }

        /// <summary>
        /// Gets or sets the CloseCommand.
        /// </summary>
        /// <value>
        /// The close command.
        /// </value>
        public ICommand CloseCommand { get; set; }

        /// <summary>
        /// Gets the login command.
        /// </summary>
        /// <value>
        /// The login command.
        /// </value>
        public ICommand LoginCommand { get; }

        /// <summary>
        /// Gets or sets the authentication view model.
        /// </summary>
        public AuthenticationViewModel AuthenticationViewModel { get; set; }

        /// <summary>
        /// Gets or sets the user credentials.
        /// </summary>
        public UserCredentials UserCredentials
        {
            // Both forwarding properties need AuthenticationViewModel to be set first.
            get { return this.AuthenticationViewModel.UserCredentials; }
            set { this.AuthenticationViewModel.UserCredentials = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [remember password].
        /// </summary>
        /// <value>
        /// <c>true</c> if [remember password]; otherwise, <c>false</c>.
        /// </value>
        public bool RememberCredential
        {
            get { return this.AuthenticationViewModel.RememberCredential; }
            set { this.AuthenticationViewModel.RememberCredential = value; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether [remember password enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [remember password enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowRememberCredential { get; set; }

        /// <summary>
        /// Gets or sets the server.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        public System.Uri Server { get; set; }

        /// <summary>
        /// Gets or sets the servers.
        /// </summary>
        /// <value>
        /// The servers.
        /// </value>
        public Uri[] Servers { get; set; }

        /// <summary>
        /// Gets the display name of the server.
        /// </summary>
        /// <value>
        /// The display name of the server.
        /// </value>
        public string DisplayServerName => this.Server != null ? this.Server.AbsoluteUri : string.Empty;

        /// <summary>
        /// Gets the server.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        public string ServerAddress
        {
            get { return this.Get(() => this.ServerAddress); }
            set
            {
                // Every edit marks the server as changing, even when the new address equals the
                // old one.
                this.Set(() => this.ServerAddress, value);
                this.ChangingServer = true;
            }
        }

        /// <summary>
        /// Gets or sets the selected server.
        /// </summary>
        /// <value>
        /// The selected server.
        /// </value>
        public Uri SelectedServer
        {
            get { return this.Get(() => this.SelectedServer); }
            set
            {
                // Compared before Set, so ChangeServer runs only on a real change; Uri equality
                // compares values, not references.
                bool changed = this.SelectedServer != value;
                this.Set(() => this.SelectedServer, value);
                if (changed)
                {
                    // This path skips the AllowServerSelection check, and selecting null resets
                    // the server.
                    this.ChangeServer(this.SelectedServer);
                }
            }
        }

        /// <summary>
        /// Gets or sets the validated server address.
        /// </summary>
        /// <value>
        /// The validated server address.
        /// </value>
        public Uri ValidatedServerAddress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow server selection].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow server selection]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowServerSelection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [allow server details editing].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow server details editing]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowServerDetailsEditing { get; set; }

        /// <summary>
        /// Gets or sets the server port.
        /// </summary>
        /// <value>
        /// The server port.
        /// </value>
        public int ServerPort
        {
            get { return this.Get(() => this.ServerPort); }
            set
            {
                this.Set(() => this.ServerPort, value);
                this.ChangingServer = true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use secure connection].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use secure connection]; otherwise, <c>false</c>.
        /// </value>
        public bool UseSecureConnection
        {
            get { return this.Get(() => this.UseSecureConnection); }
            set
            {
                // Set must come first because SetDefaultPort reads the new flag.
                this.Set(() => this.UseSecureConnection, value);
                this.SetDefaultPort();
                this.ChangingServer = true;
            }
        }

        #region Internal properties

        /// <summary>
        /// Gets a value indicating whether [changing server].
        /// </summary>
        /// <value>
        /// <c>true</c> if [changing server]; otherwise, <c>false</c>.
        /// </value>
        private bool ChangingServer
        {
            get { return this.AuthenticationViewModel == null ? false : this.AuthenticationViewModel.ChangingServer; }
            set { if (this.AuthenticationViewModel != null) this.AuthenticationViewModel.ChangingServer = value; }
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Sets the default port when changing protocol.
        /// </summary>
        private void SetDefaultPort()
        {
            // Only the two default ports are swapped: turning security on moves 80 to 443, while a
            // custom port such as 8080 is kept.
            if (this.UseSecureConnection && this.ServerPort == this.DefaultServerPort)
            {
                this.ServerPort = this.DefaultSslServerPort;
            }
            else if (!this.UseSecureConnection && this.ServerPort == this.DefaultSslServerPort)
            {
                this.ServerPort = this.DefaultServerPort;
            }
        }
        #endregion Internal methods

        /// <summary>
        /// The window argument is unused; CloseCommand must be assigned before login runs.
        /// </summary>
        public void Login(Window window)
        {
            // set the event to close the window
            this.CloseCommand.Execute(true);
        }

        public bool CanExecuteLogin(Window window)
        {
            // Messages are suppressed because this runs every time the command state is
            // re-evaluated.
            return this.AuthenticationViewModel.Validate(addMessages: false);
        }

        /// <summary>
        /// Changes the server.
        /// </summary>
        public void ChangeServer()
        {
            // Ignore if server selection is not allowed
            if (!this.AllowServerSelection)
            {
                return;
            }

            // Ignore if server not set
            if (string.IsNullOrEmpty(this.ServerAddress))
            {
                return;
            }

            // Check if the server is changed
            System.Uri serverUri = ServerConnectionHelpers.GetUri(this.ServerAddress, this.ServerPort,
                this.UseSecureConnection);

            // Resetting sets Server to null, so the comparison below always triggers a reload when
            // no identity providers are known. serverUri was built beforehand, so the reset port
            // and flag do not alter it.
            if (this.AuthenticationViewModel.IdentityProviders == null)
            {
                this.ResetServer();
            }

            if (this.Server != serverUri)
            {
                this.ChangeServer(serverUri);
            }
        }

        /// <summary>
        /// Changes the server.
        /// </summary>
        /// <param name="serverUri">The server URI.</param>
        internal void ChangeServer(Uri serverUri)
        {
            // Marked before the null check so a reset is also reported as a server change.
            this.AuthenticationViewModel.ChangingServer = true;

            // Reset
            if (serverUri == null)
            {
                this.ResetServer();
                return;
            }

            // Update the server
            this.Server = serverUri;

            // Update the port and secure flag
            this.ServerPort = serverUri.Port;
            // The port is set before the flag so SetDefaultPort compares against the new port.
            // Uri.Scheme is lower case, so "HTTPS" input also matches.
            this.UseSecureConnection = serverUri.Scheme == "https";

            // Update the authentication server
            this.AuthenticationViewModel.Initialize(this.Server);

            // Get the user name and password
            this.UserCredentials = IdentityInfoCacheHelpers.GetUserCredentials(this.Server);
        }

        /// <summary>
        /// Resets the server.
        /// </summary>
        private void ResetServer()
        {
            // The port is set to 80 before the flag is cleared, so SetDefaultPort finds nothing to
            // swap.
            this.Server = null;
            this.ServerPort = this.DefaultServerPort;
            this.UseSecureConnection = false;
            this.UserCredentials = null;
        }
    }
}
