/*
 * Supplies bearer Authorization headers, reusing a token cached in the identity service under base
 * URL and username, and otherwise logging in through the access token provider and caching the new
 * token.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Authentication
{
	public class RestClientAuthenticator : IRestClientAuthenticator
	{
		private readonly Uri _baseUrl;
		private readonly IIdentityService _identityService;
		private readonly IAccessTokenProvider _accessTokenProvider;

		protected readonly ClientSettings _clientSettings;
		private readonly TmServiceRestClientAuthInfo _authInfo;

		public RestClientAuthenticator(Uri baseUrl, TmServiceRestClientAuthInfo authInfo, ClientSettings clientSettings, IIdentityService identityService, IAccessTokenProvider accessTokenProvider)
		{
			_baseUrl = baseUrl;
			_authInfo = authInfo;
			_clientSettings = clientSettings;
			_identityService = identityService;
			_accessTokenProvider = accessTokenProvider;
		}

		public LoginType GetLoginType()
		{
			return _authInfo.LoginType;
		}

		/// <summary>
		/// Returns true when the identity service has no usable token for this server and user;
		/// HttpClientManager rebuilds its client in that case.
		/// </summary>
		public bool ForceRefreshToken()
		{
			string token;
			return !_identityService.TryGetToken(_baseUrl, _authInfo.Username, out token);
		}

		/// <summary>
		/// A login here is a blocking HTTP call. Its lifetime, already reduced by an hour, becomes
		/// the cache duration, so a reported 7200 seconds is cached for 3600.
		/// </summary>
		public AuthenticationHeaderValue LoginUser()
		{
			string token;
			if (_identityService.TryGetToken(_baseUrl, _authInfo.Username, out token))
			{
				return new AuthenticationHeaderValue("Bearer", token);
			}

			//need to get an access token
			var loginCredentials = _accessTokenProvider.Login();
			_identityService.Upsert(_baseUrl, _authInfo.Username, loginCredentials.AccessToken, TimeSpan.FromSeconds(loginCredentials.ExpiresIn));
			return new AuthenticationHeaderValue("Bearer", loginCredentials.AccessToken);
		}
	}
}
