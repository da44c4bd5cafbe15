/*
 * Sends login, token-refresh and two-factor requests to a server. Each call builds its own
 * HttpClientHandler, which sends the process's default Windows credentials only when the user type
 * is WindowsUser. It then gets an AuthClient for the given server URI with that handler from the
 * client creator and awaits the server's LoginResponse without resuming on the caller's context.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation
{
	using System;
	using System.Net.Http;
	using System.Threading.Tasks;
	using GARLETOR.ApiClientSDK.GS;
	using GARLETOR.ApiClientSDK.GS.Models;
	using Client.IdentityModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Threading;

	/// <summary>
	/// Handles login validation with the server
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class ServerLoginService : IServerLoginService
	{
		/// <summary>
		/// Builds the auth client for a server URI and handler. It is set once, in the constructor.
		/// </summary>
		private readonly IClientCreator _clientCreator;

		public ServerLoginService(IClientCreator clientCreator)
		{
			_clientCreator = clientCreator;
		}

		public Task<LoginResponse> LoginAsync(string serverUri, UserCredentials credentials, string scopes)
		{
			// This overload passes CancellationToken.None, so the caller cannot cancel the login.
			return LoginAsync(serverUri, credentials, scopes, CancellationToken.None);
		}

		public async Task<LoginResponse> LoginAsync(string serverUri, UserCredentials credentials, string scopes, CancellationToken cancellationToken)
		{
			var httpClientHandler = new HttpClientHandler
			{
				UseDefaultCredentials = credentials.UserType == UserManagerTokenType.WindowsUser
			};
			var authClient = _clientCreator.GetCustomClient<IAuthClient, AuthClient>(serverUri, httpClientHandler);
			var userName = credentials.GetUserName();
			var password = credentials.GetPassword();
			return await authClient.LoginAsync(userName, password, scopes, cancellationToken, "Studio")
				.ConfigureAwait(false);
		}

		public async Task<LoginResponse> LoginRefreshAsync(string serverUri, UserCredentials credentials)
		{
			var httpClientHandler = new HttpClientHandler
			{
				UseDefaultCredentials = credentials.UserType == UserManagerTokenType.WindowsUser
			};
			var authClient = _clientCreator.GetCustomClient<IAuthClient, AuthClient>(serverUri, httpClientHandler);
			// Refresh sends the stored refresh token rather than the user name or password.
			return await authClient.LoginRefreshAsync("Studio", "<CLIENT_SECRET>", credentials.RefreshToken)
				.ConfigureAwait(false);
		}

		public async Task<LoginResponse> ValidateTwoFactorAsync(string serverUri, UserCredentials credentials, string otpCode, string otpToken)
		{
			var httpClientHandler = new HttpClientHandler
			{
				UseDefaultCredentials = credentials.UserType == UserManagerTokenType.WindowsUser
			};
			var authClient = _clientCreator.GetCustomClient<IAuthClient, AuthClient>(serverUri, httpClientHandler);
			var userName = credentials.GetUserName();
			// Only the user name goes with the OTP code and token, and no password is read here.
			return await authClient.ValidateTwoFactorAsync(userName, otpCode, otpToken)
				.ConfigureAwait(false);
		}
	}
}
