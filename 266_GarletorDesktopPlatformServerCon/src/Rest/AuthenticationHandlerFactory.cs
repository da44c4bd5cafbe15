/*
 * Creates RestAuthenticationHandler instances for given user credentials and a server address. It
 * supplies each one with the login service, display service, main window and a typed logger that
 * it received once through its constructor. Every call returns a new handler, so handlers built
 * for different clients keep their credentials apart.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Platform.Interfaces.Services;
using Microsoft.Extensions.Logging;
using GARLETOR.ApiClientSDK.GS.Interfaces;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Rest
{
    internal class AuthenticationHandlerFactory : IAuthenticationHandlerFactory
    {
        private readonly IServerLoginService _serverLoginService;
        private readonly IDisplayService _displayService;
        private readonly IStudioWindow _studioWindow;
        private readonly ILoggerFactory _logFactory;

        public AuthenticationHandlerFactory(
            IServerLoginService serverLoginService,
            IDisplayService displayService,
            IStudioWindow studioWindow,
            ILoggerFactory logFactory)
        {
            _serverLoginService = serverLoginService;
            _displayService = displayService;
            _studioWindow = studioWindow;
            _logFactory = logFactory;
        }

        /// <inheritdoc />
        public IStudioRestAuthenticationHandler CreateHandler(
            UserCredentials userCredentials,
            string baseAddress)
        {
            // The handler keeps the credentials object it receives and updates it in place after a
            // refresh or silent login.
            return new RestAuthenticationHandler(
                userCredentials,
                baseAddress,
                _serverLoginService,
                _displayService,
                _studioWindow,
                _logFactory.CreateLogger<RestAuthenticationHandler>());
        }
    }
}
