/*
 * Builds a new UserManager2012Client on each call and hands it the factory's client creator,
 * authentication handler factory, identity cache and a logger for that client type. The
 * credentials are passed through unchanged, null included. The returned client is disposable and
 * belongs to the caller, who disposes it after use, as the permission checkers do.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// Builds the REST user management clients of the servers.
    /// </summary>
    internal class UserManagerClientFactory : IUserManagerClientFactory
    {
        private readonly IClientCreator _clientCreator;
        private readonly IAuthenticationHandlerFactory _authenticationHandlerFactory;
        private readonly IIdentityInfoCache _identityInfoCache;
        private readonly ILoggerFactory _loggerFactory;

        public UserManagerClientFactory(IClientCreator clientCreator, IAuthenticationHandlerFactory authenticationHandlerFactory,
            IIdentityInfoCache identityInfoCache, ILoggerFactory loggerFactory)
        {
            _clientCreator = clientCreator;
            _authenticationHandlerFactory = authenticationHandlerFactory;
            _identityInfoCache = identityInfoCache;
            _loggerFactory = loggerFactory;
        }

        public IUserManagerClient Create(string baseAddress, UserCredentials credentials = null)
        {
            // Nothing is cached, so each call makes a fresh client and logger.
            return new UserManager2012Client(baseAddress, credentials, _clientCreator, _authenticationHandlerFactory,
                _identityInfoCache, _loggerFactory.CreateLogger<UserManager2012Client>());
        }
    }
}
