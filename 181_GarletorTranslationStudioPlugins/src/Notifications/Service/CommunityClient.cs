/*
 * Gets a community token for the user's cloud token, then the user's notification JSON, from the
 * address the configuration provider gives. The token call comes first, because the notifications
 * call needs its token as bearer. The two calls fail differently: a refused token request comes
 * back as null, while a refused notifications request throws.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Configuration;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Service
{
	/// <summary>
	/// Asks the community at its configured address: api/auth/token for the community's token (the cloud
	/// token as bearer), api/notifications for the user's notifications (the community's token as bearer).
	/// </summary>
	public class CommunityClient : ICommunityClient
	{
		private readonly IHttpClient _httpClient;
		private readonly IJsonConverter _jsonConverter;
		private readonly ICommunityConfigurationProvider _communityConfigurationProvider;

		public CommunityClient(IHttpClient httpClient, IJsonConverter jsonConverter, ICommunityConfigurationProvider communityConfigurationProvider)
		{
			_httpClient = httpClient;
			_jsonConverter = jsonConverter;
			_communityConfigurationProvider = communityConfigurationProvider;
		}

		/// <summary>
		/// Any non-success status returns null instead of throwing, so callers must read null as
		/// "no token". Exceptions from sending the request still propagate.
		/// </summary>
		public async Task<CommunityToken> GetCommunityTokenAsync(string languageCloudToken)
		{
			var request = new HttpRequestMessage(HttpMethod.Post, _communityConfigurationProvider.CommunityUrl + "/api/auth/token");
			request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", languageCloudToken);
			using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
			{
				if (!response.IsSuccessStatusCode)
				{
					return null;
				}

				return _jsonConverter.Deserialize<CommunityToken>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
			}
		}

		public async Task<string> GetNotificationsAsync(CommunityToken communityToken, DateTime since)
		{
			// The since time is made UTC and written in the round-trip "o" format.
			// EscapeDataString then encodes its colons so it can sit in the query string.
			var request = new HttpRequestMessage(HttpMethod.Get, _communityConfigurationProvider.CommunityUrl + "/api/notifications?since="
				+ Uri.EscapeDataString(since.ToUniversalTime().ToString("o")));
			request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", communityToken.Token);
			using (var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
			{
				// Unlike the token call, a non-success status throws HttpRequestException here;
				// the using block still disposes the response.
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			}
		}
	}
}
