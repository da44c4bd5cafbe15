/*
 * Obtains an access token for the configured user by posting a password-grant form request to the
 * server's token endpoint and turning the JSON reply into LoginCredentials. Login builds a one-off
 * HttpClient, sends the request and blocks until the reply arrives. It then shortens the reported
 * lifetime by an hour before returning it, so callers that cache the token renew it before the
 * server stops accepting it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Garletor.TmService.Sdk.Model;

namespace Garletor.TmService.Sdk.Authentication
{
	public class DefaultServerAccessTokenProvider : IAccessTokenProvider
	{
		private readonly Uri _baseUrl;
		private readonly TmServiceRestClientAuthInfo _authInfo;
		private readonly ClientSettings _clientSettings;

		public DefaultServerAccessTokenProvider(Uri baseUrl,TmServiceRestClientAuthInfo authInfo, ClientSettings clientSettings)
		{
			_baseUrl = baseUrl;
			_authInfo = authInfo;
			_clientSettings = clientSettings;
		}

		public LoginCredentials Login()
		{
			var client = CreateHttpClient(_authInfo, _clientSettings);
			client.BaseAddress = _baseUrl;
			// The token request itself is authorized with a fixed Basic client value, while the
			// user's name and password travel in the form body.
			client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", "CLIENT_CREDENTIALS_PLACEHOLDER");
			
			var content = new FormUrlEncodedContent(new[]{
				new KeyValuePair<string, string>("username", _authInfo.Username),
				new KeyValuePair<string, string>("password", _authInfo.Password),
				new KeyValuePair<string, string>("scope", "ManagementRestApi TMServerRestApi"),
				new KeyValuePair<string, string>("grant_type", "password"),
			});

			// The call blocks the calling thread, and EnsureSuccessStatusCode throws on any
			// non-2xx status, so no credentials are returned for a rejected login.
			var httpResponsegMessage = client.PostAsync("/authentication/api/token", content).GetAwaiter().GetResult();
			httpResponsegMessage.EnsureSuccessStatusCode();
			var responseString = httpResponsegMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();
			// The template only gives the expected shape; a field missing from the reply stays at
			// its default, so a missing expires_in becomes 0.
			var anonymousType = new { access_token = string.Empty, expires_in = 0 };
			var settingsAnonymousObject = JsonConvert.DeserializeAnonymousType(responseString, anonymousType);
			return new LoginCredentials
			{
				AccessToken = settingsAnonymousObject.access_token,
				ExpiresIn = AdjustValidity(settingsAnonymousObject.expires_in)
			};
		}

		/// <summary>
		/// Examples: 7200 seconds becomes 3600, and 1800 seconds would be -1800, which is clamped
		/// to 0 so the lifetime is never negative.
		/// </summary>
		private static int AdjustValidity(int validityTimeSec)
		{
			var validityInTimeSecAdjusted = validityTimeSec - 3600;//60 min before server time
			if (validityInTimeSecAdjusted < 0)
			{
				validityInTimeSecAdjusted = 0;
			}
			return validityInTimeSecAdjusted;
		}

		private HttpClient CreateHttpClient(TmServiceRestClientAuthInfo authInfo, ClientSettings clientSettings)
			{
				// The Windows identity of the current process is sent only when the login type is
				// WindowsUser.
				var httpClient = new HttpClient(new HttpClientHandler() { UseDefaultCredentials = authInfo.LoginType == LoginType.WindowsUser });

				if (!string.IsNullOrEmpty(clientSettings.ProductName) && !string.IsNullOrEmpty(clientSettings.ProductVersion))
				{
					httpClient.DefaultRequestHeaders.Add("User-Agent", clientSettings.ProductName + "/" + clientSettings.ProductVersion);
				}
				return httpClient;
			}
	}
}
