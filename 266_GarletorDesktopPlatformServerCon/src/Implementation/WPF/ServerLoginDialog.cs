using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Helpers;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.View;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel;
using System.Windows.Forms.Integration;
using System.Windows.Interop;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF
{
    internal class ServerLoginDialog: IDisposable
    {
        /// <summary>
        /// Server URI.
        /// </summary>
        public Uri Server { get; private set; }
        /// <summary>
        /// User credentials.
        /// </summary>
        public UserCredentials UserCredentials { get; private set; }
        /// <summary>
        /// Indicates whether the user credentials are remembered.
        /// </summary>
        public bool RememberCredential { get; private set; }

        /// <summary>
        /// Shows dialog box.
        /// </summary>
        /// <param name="window">Main window to be used as an owner of the dialog.</param>
        /// <param name="loginSettings"></param>
        /// <returns>True if the user click login, otherwise false.</returns>
        public bool ShowDialog(System.Windows.Forms.IWin32Window window, LoginSettings loginSettings)
        {
            using (var loginView = new LoginView(loginSettings))
            {
                if (window != null)
                {
                    // Setting the owner handle ties the WPF dialog to the Windows Forms window so
                    // it stays on top of it and can centre on it.
                    var interopHelper = new WindowInteropHelper(loginView)
                    {
                        Owner = window.Handle
                    };
                }
                // CenterOwner only has an effect when an owner was set above; with a null window
                // the owner is left unset.
                loginView.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                // Lets keyboard input reach the WPF window while it is hosted inside a Windows
                // Forms message loop.
                ElementHost.EnableModelessKeyboardInterop(loginView);

                bool? result = null;
                // ShowDialog is run on the view's dispatcher thread, since a WPF window must be
                // shown from the thread that created it.
                loginView.Dispatcher.Invoke(new Func<bool?>(() => result = loginView.ShowDialog()));
                // we should check for true only
                if (!result.HasValue || !result.Value)
                {
                    // A cancelled or closed dialog returns null or false; in both cases the
                    // properties keep their previous values.
                    return false;
                }
                // Store the server and credentials
                var model = loginView.DataContext as LoginViewModel;
                // The results are read from the view model after the dialog closes and before the
                // view is disposed.
                Server = model.Server;
                UserCredentials = model.UserCredentials;
                RememberCredential = model.RememberCredential;
                return true;
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
