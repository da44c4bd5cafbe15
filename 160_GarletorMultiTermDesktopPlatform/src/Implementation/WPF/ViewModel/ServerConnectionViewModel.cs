using System;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.MVVM;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
    /// <summary>
    /// The server page of the server connection wizard: the server's address, its port and whether
    /// the connection is secure. Validate builds the address to connect to, or tells the user what is
    /// wrong with it.
    /// </summary>
    public class ServerConnectionViewModel : ViewModelBase
    {
        private const int DefaultServerPort = 80;
        private const int DefaultSslServerPort = 443;

        private readonly IMessageService _messageService;
        private readonly IWin32Window _owner;

        public ServerConnectionViewModel(IMessageService messageService, IWin32Window owner)
        {
            _messageService = messageService;
            _owner = owner;
            ServerPort = DefaultServerPort;
        }

        public string ServerAddress
        {
            get { return Get(() => ServerAddress); }
            set { Set(() => ServerAddress, value); }
        }

        public int ServerPort
        {
            get { return Get(() => ServerPort); }
            set { Set(() => ServerPort, value); }
        }

        /// <summary>
        /// Switching it moves a default port to the other scheme's default.
        /// </summary>
        public bool UseSecureConnection
        {
            get { return Get(() => UseSecureConnection); }
            set
            {
                if (value && ServerPort == DefaultServerPort)
                {
                    ServerPort = DefaultSslServerPort;
                }
                else if (!value && ServerPort == DefaultSslServerPort)
                {
                    ServerPort = DefaultServerPort;
                }
                Set(() => UseSecureConnection, value);
            }
        }

        /// <summary>
        /// Set while the server is being asked for its ways of signing in.
        /// </summary>
        public bool IsInProgress
        {
            get { return Get(() => IsInProgress); }
            set { Set(() => IsInProgress, value); }
        }

        /// <summary>
        /// The address the last successful <see cref="Validate"/> built.
        /// </summary>
        public Uri ValidatedServerAddress { get; private set; }

        public void Initialize(Uri server)
        {
            if (server == null)
            {
                return;
            }

            ServerAddress = server.Host + server.AbsolutePath.TrimEnd('/');
            ServerPort = server.Port;
            Set(() => UseSecureConnection, server.Scheme == Uri.UriSchemeHttps);
        }

        public bool Validate()
        {
            if (string.IsNullOrWhiteSpace(ServerAddress))
            {
                _messageService.ShowError(_owner, StringResources.Messages_Error_InvalidServer);
                return false;
            }

            if (ServerPort <= 0 || ServerPort > 65535)
            {
                _messageService.ShowError(_owner, StringResources.Messages_Error_InvalidPort);
                return false;
            }

            try
            {
                ValidatedServerAddress = ServerConnectionHelpers.GetUri(ServerAddress, ServerPort, UseSecureConnection);
                return true;
            }
            catch (UriFormatException)
            {
                _messageService.ShowError(_owner, StringResources.Messages_Error_InvalidServer);
                return false;
            }
        }
    }
}
