/*
 * Talks to the app store over HTTP through the injected IHttpClient: it lists plugins from a
 * repository URL, fetches categories and downloads plugin packages. A successful download is
 * followed by a POST that increments the plugin's download count, authorized with the language
 * cloud access token. Failures are logged and turned into null or an empty result rather than
 * thrown, except for a repository URL that cannot be parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using SharpCompress;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Response;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Versioning;

namespace Garletor.AppStoreIntegration.Service
{
	public class RepositoryConnecter : IRepositoryConnecter
	{
		private readonly ILanguageCloudService _languageCloudService;
		private readonly ILogger<RepositoryConnecter> _log;
		private readonly StudioVersion _studioVersion;
		private readonly IServiceUtils _serviceUtils;
		private readonly IHttpClient _httpClient;

		public RepositoryConnecter(ILogger<RepositoryConnecter> log, 
			IServiceUtils serviceUtils, StudioVersion studioVersion, IHttpClient httpClient, ILanguageCloudService languageCloudService)
		{
			_languageCloudService = languageCloudService;
			_studioVersion = studioVersion;
			_serviceUtils = serviceUtils;
			_httpClient = httpClient;
			_log = log;
		}

		/// <summary>
		/// Returns null when the status is not successful or the body is empty. The increment
		/// request is sent only after usable bytes are in hand, and its own failures do not change
		/// the result.
		/// </summary>
		public async Task<DownloadResponse> DownloadPluginFromAppStoreAsync(string pluginName, string downloadUrl)
		{
			var downloadResponseModel = new DownloadResponse();
			// DownloadPluginAsync never throws; it maps exceptions to a 401 response. This status
			// check therefore also covers network errors, which are then logged as Unauthorized.
			var downloadResponse = await DownloadPluginAsync(downloadUrl);
			if (!downloadResponse.IsSuccessStatusCode)
			{
				_log.LogError(
					$"{MethodBase.GetCurrentMethod()?.Name} - Status code: {downloadResponse.StatusCode}{Environment.NewLine} Trying to download: {pluginName}");
				return null;
			}

			var rawData = await downloadResponse.Content.ReadAsByteArrayAsync();
			if (rawData?.Length > 0)
			{
				downloadResponseModel.RawData = rawData;
				// FileName is taken from the Content-Disposition header and stays null when the
				// server sends none.
				downloadResponseModel.FileName = downloadResponse.Content.Headers?.ContentDisposition?.FileName;
			}

			if (DownloadResponse.IsNullOrEmpty(downloadResponseModel))
			{
				_log.LogError(
					$"{MethodBase.GetCurrentMethod()?.Name} - Status code: {downloadResponse.StatusCode}{Environment.NewLine} Trying to download: {pluginName}");
				return null;
			}

			await SendIncrementalPostRequestAsync(pluginName);
			return downloadResponseModel;
		}

		public async Task<IEnumerable<Plugin>> GetPluginsFromRepositoryAsync(string repositoryUrl)
		{
			// The request is built outside the try, so a repository URL that new Uri rejects
			// throws to the caller instead of yielding an empty list.
			var requestMessage = GetHttpRequestMessage(repositoryUrl);
			try
			{
				var httpResponse = await _httpClient.SendAsync(requestMessage);
				if (!httpResponse.IsSuccessStatusCode)
				{
					var errorMessage =
						$"{MethodBase.GetCurrentMethod()?.Name} - Status code: {httpResponse.StatusCode}";
					_log.LogError(errorMessage);
					return Array.Empty<Plugin>();
				}

				var pluginResponse = await httpResponse.Content.ReadAsStringAsync();
				var pluginsResponse = JsonConvert.DeserializeObject<PluginsResponse>(pluginResponse);
				var plugins = pluginsResponse.Plugins;
				// Each plugin is configured with the response's categories before the
				// compatibility filter runs. A null response or plugin list throws and is caught
				// below.
				plugins.ForEach(plugin => { plugin.Configure(pluginsResponse.Categories); });
				// Where is lazy: IsCompatible is evaluated only when the caller enumerates the
				// result.
				return plugins.Where(plugin => plugin.IsCompatible);
			}
			catch(Exception ex)
			{
				_log.LogError(ex, "An error occured while getting plugins from the appstore repository " + repositoryUrl);
				return Array.Empty<Plugin>();
			}
		}

		private HttpRequestMessage GetHttpRequestMessage(string repositoryUrl)
		{
			// AttachParameters adds the studio version to the URL before the request is built.
			var url = repositoryUrl.AttachParameters(_studioVersion);
			var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url)
			{
				Version = HttpVersion.Version10,
				RequestUri = new Uri(url)
			};
			// The request uses HTTP 1.0, closes the connection, accepts gzip or deflate, sends
			// apiversion 2.0.0 and allows five minutes.
			httpRequestMessage.SetTimeout(TimeSpan.FromMinutes(5));
			httpRequestMessage.Headers.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
			httpRequestMessage.Headers.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
			httpRequestMessage.Headers.Connection.Add("Close");
			httpRequestMessage.Headers.Add("apiversion", "2.0.0");
			return httpRequestMessage;
		}

		public async Task<List<CategoryDetails>> GetCategoriesAsync()
		{
			var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, _serviceUtils.GetCategoriesUrl());
			// A null token means no Authorization header is added to the categories request.
			_serviceUtils.AddRequestParameters(httpRequestMessage, null);
			try
			{
				var httpResponse = await _httpClient.SendAsync(httpRequestMessage);
				// The null-conditional check also treats a null response as failure.
				if (httpResponse?.IsSuccessStatusCode != true)
				{
					return null;
				}

				var pluginResponse = await httpResponse.Content.ReadAsStringAsync();
				var categoriesResponse = JsonConvert.DeserializeObject<List<CategoryDetails>>(pluginResponse);
				return categoriesResponse;
			}
			catch (Exception ex)
			{
				_log.LogError(ex, httpRequestMessage.RequestUri.AbsoluteUri);
			}

			return null;
		}

		/// <summary>
		/// Sets the bearer token on this request only, so later requests through the shared
		/// client do not carry it.
		/// </summary>
		private async Task SendIncrementalPostRequestAsync(string pluginName)
		{
			try
			{
				// Send incremental to get the download counter increased.
				var postRequestUri = string.Format(_serviceUtils.GetIncrementalUrl(), pluginName);
				var httpRequestMessage =
					new HttpRequestMessage(HttpMethod.Post, postRequestUri);
				httpRequestMessage.Headers.Authorization =
					new AuthenticationHeaderValue("Bearer", _languageCloudService.ApiContext.AccessToken);
				var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage);
				// A non-success status throws here and lands in the catch, which logs the message
				// but not the exception object.
				httpResponseMessage.EnsureSuccessStatusCode();
			}
			catch (Exception ex)
			{
				_log.LogError(MethodBase.GetCurrentMethod()?.Name + " - " + ex.Message + Environment.NewLine + " Unable to send incremental request!");
			}
		}

		private async Task<HttpResponseMessage> DownloadPluginAsync(string location)
		{
			try
			{
				var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, location);
				// An infinite timeout lets large packages finish. ResponseContentRead buffers the
				// whole body before SendAsync returns.
				httpRequestMessage.SetTimeout(Timeout.InfiniteTimeSpan);
				_serviceUtils.AddRequestParameters(httpRequestMessage, null);
				var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseContentRead);

				return httpResponseMessage;
			}
			catch (Exception ex)
			{
				_log.LogError(ex, MethodBase.GetCurrentMethod()?.Name + " - " + ex.Message + Environment.NewLine + " Unable to download plugin from " + location);
				return new HttpResponseMessage(HttpStatusCode.Unauthorized);
			}
		}

	}
}
