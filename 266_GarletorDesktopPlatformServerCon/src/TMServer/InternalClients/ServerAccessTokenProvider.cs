/*
 * Supplies TM service SDK logins by reading the user credentials for one fixed server from the
 * connection service and turning them into an access token with a lifetime in seconds.
 */
using System;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.TmService.Sdk.Authentication;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.InternalClients
{
	internal class ServerAccessTokenProvider : IAccessTokenProvider
	{
		public ServerAccessTokenProvider(Uri server, IServerConnectionService serverConnectionService)
		{
			_server = server;
			_serverConnectionService = serverConnectionService;
		}

		public LoginCredentials Login()
		{
			UserCredentials userCredentials = _serverConnectionService.GetUserCredentials(_server, true);

			// ExpiresIn is the whole seconds left until ExpirationDate, truncated toward zero by
			// the cast: 90.7 seconds left gives 90, and an already expired token gives a negative
			// value.
			return new LoginCredentials
			{
				AccessToken = userCredentials.AuthToken,
				ExpiresIn = (int) (userCredentials.ExpirationDate - DateTime.UtcNow).TotalSeconds
			};
		}

		private readonly Uri _server;
		private readonly IServerConnectionService _serverConnectionService;
	}
}
