/*
 * Builds project server REST clients for a base address from dependencies it receives once through
 * its constructor. Each call reads the user credentials stored for that address from the identity
 * cache and passes them, with a new typed logger, to a new ProjectServerRestClient. That client's
 * constructor contacts the server to check its version, so creation can throw
 * NotSupportedException.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer
{
    [ExcludeFromCodeCoverage]
    public class ProjectServerClientFactory : IProjectServerClientFactory
    {
        private readonly IClientCreator _clientCreator;
        private readonly IIdentityInfoCache _identityInfoCache;
        private readonly IAuthenticationHandlerFactory _loginHandlerFactory;
        private readonly ITelemetryService _telemetryService;
        private readonly ILoggerFactory _loggerFactory;

        public ProjectServerClientFactory(IClientCreator clientCreator, IIdentityInfoCache identityInfoCache, IAuthenticationHandlerFactory loginHandlerFactory, ITelemetryService telemetryService, ILoggerFactory loggerFactory)
        {
            _clientCreator = clientCreator;
            _identityInfoCache = identityInfoCache;
            _loginHandlerFactory = loginHandlerFactory;
            _telemetryService = telemetryService;
            _loggerFactory = loggerFactory;
        }

        /// <inheritdoc />
        public IProjectServerRestClient CreateProjectServerRestClient(string baseAddress)
        {
            // Credentials are read only when the client is created; later token changes go back to
            // the cache through the handler's CredentialsUpdated event, not through this factory.
            var credentials = _identityInfoCache.GetUserCredentials(baseAddress);
            return new ProjectServerRestClient(
                baseAddress,
                credentials,
                _clientCreator,
                _loginHandlerFactory,
                _identityInfoCache,
                _telemetryService,
                _loggerFactory.CreateLogger<ProjectServerRestClient>());
        }
    }
}
