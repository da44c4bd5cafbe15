/*
 * Owns the HttpClient that REST calls use and rebuilds it when its bearer token has to be renewed.
 * The constructor picks the authenticator and token provider, using defaults when none are passed,
 * and seeds the identity service with the token and lifetime already held in the auth info. The
 * HttpClient getter decides under a lock whether to rebuild. CreateHttpClient assembles the
 * handler chain, with TimeoutHandler outermost, and asks the authenticator for the Authorization
 * header, which may itself trigger a blocking login.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Authentication
{
	public class HttpClientManager
	{
		private readonly Uri _baseUrl;
		private readonly IRestClientAuthenticator _authenticator;
		private readonly ClientSettings _clientSettings;

		private HttpClient _httpClient;
		private readonly DelegatingHandler _delegatingHandler;
		private readonly object _httpClientLock = new object();
	
		public HttpClientManager(Uri baseUrl, TmServiceRestClientAuthInfo authInfo, ClientSettings clientSettings, DelegatingHandler delegatingHandler = null, IRestClientAuthenticator authenticator = null, IAccessTokenProvider accessTokenProvider=null )
		{
			var identityService = IdentityService.Instance();
			_baseUrl = baseUrl;
			_clientSettings = clientSettings;
			_delegatingHandler = delegatingHandler;
			if (accessTokenProvider == null)
			{
				accessTokenProvider = new DefaultServerAccessTokenProvider(baseUrl, authInfo, clientSettings);
			}
			_authenticator = authenticator ?? new RestClientAuthenticator(baseUrl, authInfo, clientSettings, identityService, accessTokenProvider);
			// Storing the caller's token up front lets the first LoginUser call reuse it rather
			// than logging in again, keyed by base URL and username.
			identityService.Upsert(baseUrl, authInfo.Username, authInfo.AuthToken, TimeSpan.FromSeconds(authInfo.ExpirationTime));
		}

		public ClientSettings ClientSettings => _clientSettings;

		public HttpClient HttpClient
		{
			get
			{
				// The lock keeps concurrent callers from building several clients at once when a
				// refresh is due.
				lock (_httpClientLock)
				{
					// A client is rebuilt only when none exists yet, or when no delegating handler
					// was supplied and the authenticator reports that it needs a new token. A
					// client built around a supplied handler is therefore kept for the manager's
					// lifetime.
					if (_httpClient == null
						|| (_delegatingHandler == null && _authenticator.ForceRefreshToken()))
						_httpClient = CreateHttpClient(_delegatingHandler);
				}
				return _httpClient;
			}
		}

		HttpClient CreateHttpClient(DelegatingHandler passedInHandler)
		{
			HttpClient httpClient;
			if (_clientSettings.UseCompression)
			{
				var innerHandler = new HttpClientHandler
				{
					AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip,
				};
				
				// With compression on, the chain is TimeoutHandler, then the supplied handler if
				// any, then a handler that decompresses gzip and deflate replies.
				var supportsTimeoutHandler = new TimeoutHandler();
				supportsTimeoutHandler.InnerHandler = new HttpClientHandler();
				if (passedInHandler != null)
				{
					supportsTimeoutHandler.InnerHandler = passedInHandler;
					passedInHandler.InnerHandler = innerHandler;
					httpClient = new HttpClient(supportsTimeoutHandler);
					// The HttpClient's own timeout is made infinite so that the per-request limit
					// applied by TimeoutHandler, 180 seconds by default, decides when a request is
					// cancelled.
					httpClient.Timeout = Timeout.InfiniteTimeSpan;
				}
				else
				{
					supportsTimeoutHandler.InnerHandler = innerHandler;
					httpClient = new HttpClient(supportsTimeoutHandler);
					httpClient.Timeout = Timeout.InfiniteTimeSpan;
				}
				
				httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
				httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
			}
			else
			{
				httpClient = new HttpClient(
					new TimeoutHandler { InnerHandler = new HttpClientHandler() });
			}

			httpClient.BaseAddress = _baseUrl;
			// The header is computed once per client, so a token renewed later only takes effect
			// when the getter rebuilds the client.
			httpClient.DefaultRequestHeaders.Authorization = _authenticator.LoginUser();
			// For example, ProductName "Tool" with ProductVersion "2.0" sends User-Agent
			// "Tool/2.0". If either value is empty, no User-Agent is added.
			if (!string.IsNullOrEmpty(_clientSettings.ProductName) && !string.IsNullOrEmpty(_clientSettings.ProductVersion))
			{
				httpClient.DefaultRequestHeaders.Add("User-Agent", _clientSettings.ProductName + "/" + _clientSettings.ProductVersion);
			}

			return httpClient;
		}
	}
}
