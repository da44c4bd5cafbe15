/*
 * Talks to the app store service through the injected IHttpClient to fetch a repository's plugin
 * list, fetch categories and download plugin packages. A download goes through
 * DownloadPluginAsync, which turns exceptions into a 401 response. DownloadPluginFromAppStoreAsync
 * then checks the status and content and, on success, posts an increment request for the plugin
 * that carries the language cloud access token. Endpoint URLs and common headers come from
 * IServiceUtils, and the studio version is attached to repository URLs. Most failures are logged
 * and returned as null or an empty sequence instead of being thrown.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.AppStoreIntegration.Helpers;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Response;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Versioning;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.Service
{
    public class RepositoryConnecter : IRepositoryConnecter
    {
        private readonly ILanguageCloudService _languageCloudService;
        private readonly ILogger<RepositoryConnecter> _log;
        private readonly StudioVersion _studioVersion;
        private readonly IServiceUtils _serviceUtils;
        private readonly IHttpClient _httpClient;

        public RepositoryConnecter(ILogger<RepositoryConnecter> log, IServiceUtils serviceUtils, StudioVersion studioVersion, IHttpClient httpClient, ILanguageCloudService languageCloudService)
        {
            _languageCloudService = languageCloudService;
            _studioVersion = studioVersion;
            _serviceUtils = serviceUtils;
            _httpClient = httpClient;
            _log = log;
        }

        public async Task<DownloadResponse> DownloadPluginFromAppStoreAsync(string pluginName, string downloadUrl)
        {
            var downloadResponseModel = new DownloadResponse();
            // DownloadPluginAsync converts exceptions into a 401 response, so this status check
            // also covers network failures. Both failure paths return null instead of throwing.
            var downloadResponse = await DownloadPluginAsync(downloadUrl);

            if (!downloadResponse.IsSuccessStatusCode)
            {
                _log.LogError($"{MethodBase.GetCurrentMethod().Name} - Status code: {downloadResponse.StatusCode}{Environment.NewLine} Trying to download: {pluginName}");
                return null;
            }

            var contentBytes = await downloadResponse.Content.ReadAsByteArrayAsync();
            // An empty body leaves RawData and FileName unset, and the IsNullOrEmpty check below
            // then rejects the result. FileName comes from the Content-Disposition header and may
            // be null even when bytes arrived.
            if (contentBytes.Length > 0)
            {
                downloadResponseModel.RawData = contentBytes;
                downloadResponseModel.FileName = downloadResponse.Content.Headers?.ContentDisposition?.FileName;
            }

            if (DownloadResponse.IsNullOrEmpty(downloadResponseModel))
            {
                _log.LogError($"{MethodBase.GetCurrentMethod().Name} - Status code: {downloadResponse.StatusCode}{Environment.NewLine} Trying to download: {pluginName}");
                return null;
            }

            // The increment is posted only after a non-empty download. Its failures are logged
            // inside that method and do not change the returned data.
            await SendIncrementalPostRequestAsync(pluginName);
            return downloadResponseModel;
        }

        public async Task<IEnumerable<Plugin>> GetPluginsFromRepositoryAsync(string repositoryUrl)
        {
            var httpRequestMessage = GetHttpRequestMessage(repositoryUrl);

            try
            {
                var response = await _httpClient.SendAsync(httpRequestMessage);
                if (!response.IsSuccessStatusCode)
                {
                    var error = $"{MethodBase.GetCurrentMethod().Name} - Status code: {response.StatusCode}";

                    _log.LogError(error);
                    return Array.Empty<Plugin>();
                }

                var contentString = await response.Content.ReadAsStringAsync();
                var pluginsResponse = JsonConvert.DeserializeObject<PluginsResponse>(contentString);
                var plugins = pluginsResponse.Plugins;

                // Each plugin receives the category list from the same response before filtering.
                foreach (var plugin in plugins)
                {
                    plugin.Configure(pluginsResponse.Categories);
                }

                // Where is deferred, so IsCompatible is evaluated when the caller enumerates the
                // result, outside this try block, and again on each enumeration.
                var compatiblePlugins = plugins.Where(plugin => plugin.IsCompatible);
                return compatiblePlugins;
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "An error occured while getting plugins from the appstore repository " + repositoryUrl);
                return Array.Empty<Plugin>();
            }
          }

        private HttpRequestMessage GetHttpRequestMessage(string repositoryUrl)
        {
            // AttachParameters adds the studio version to the repository URL. A malformed result
            // makes the Uri constructor throw, and because this runs before the try in
            // GetPluginsFromRepositoryAsync, that exception reaches the caller.
            var urlWithParameters = repositoryUrl.AttachParameters(_studioVersion);
            var request = new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                Version = HttpVersion.Version10,
                RequestUri = new Uri(urlWithParameters)
            };

            // The request uses HTTP/1.0 with Connection: Close, allows up to five minutes, accepts
            // gzip or deflate bodies and sends an apiversion header of 2.0.0.
            request.SetTimeout(TimeSpan.FromMinutes(5));
            request.Headers.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));
            request.Headers.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
            request.Headers.Connection.Add("Close");
            request.Headers.Add("apiversion", "2.0.0");

            return request;
        }

        public async Task<List<CategoryDetails>> GetCategoriesAsync()
        {
            var httpRequestMessage = new HttpRequestMessage()
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(_serviceUtils.GetCategoriesUrl())
            };

            // Adds the JSON Accept, Keep-Alive and no-cache headers. No token is passed, so no
            // Authorization header is set.
            _serviceUtils.AddRequestParameters(httpRequestMessage);

            try
            {
                var response = await _httpClient.SendAsync(httpRequestMessage);

                // A null response, a failed status and any exception below all return null, so
                // callers must handle null rather than an empty list.
                if (response?.IsSuccessStatusCode != true)
                {
                    return null;
                }

                var contentString = await response.Content.ReadAsStringAsync();
                var plugins = JsonConvert.DeserializeObject<List<CategoryDetails>>(contentString);

                return plugins;

            }
            catch (Exception exception)
            {
                _log.LogError(exception, httpRequestMessage.RequestUri.AbsoluteUri);
            }

            return null;
        }

        private async Task SendIncrementalPostRequestAsync(string pluginName)
        {
            try
            {
                // The incremental URL template holds a literal {0}, which string.Format fills with
                // the plugin name.
                var httpRequestMessage = new HttpRequestMessage()
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri(string.Format(_serviceUtils.GetIncrementalUrl(), pluginName))
                };

                // This sets the header on this request only, so other requests through the
                // shared client do not carry this bearer token.
                httpRequestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", _languageCloudService.ApiContext.AccessToken);

                var response = await _httpClient.SendAsync(httpRequestMessage);
                // A non-success status becomes an exception here, so it reaches the same catch and
                // is logged with its message only.
                response.EnsureSuccessStatusCode();
            }

            catch (Exception exception)
            {
                _log.LogError(MethodBase.GetCurrentMethod().Name + " - " + exception.Message + Environment.NewLine + $" Unable to send incremental request!");
            }
        }

        private async Task<HttpResponseMessage> DownloadPluginAsync(string location)
        {
            try
            {
                var httpRequestMessage = new HttpRequestMessage
                {
                    Method = HttpMethod.Get,
                    RequestUri = new Uri(location),
                };
                // With an infinite timeout the request waits as long as the download takes.
                // ResponseContentRead below returns only after the whole body is buffered.
                httpRequestMessage.SetTimeout(Timeout.InfiniteTimeSpan);
                _serviceUtils.AddRequestParameters(httpRequestMessage);

                var response = await _httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseContentRead);
                return response;
            }
            catch (Exception exception)
            {
                _log.LogError(exception, MethodBase.GetCurrentMethod().Name + " - " + exception.Message + Environment.NewLine + $" Unable to download plugin from {location}");
                // A 401 response replaces the exception, so the caller's IsSuccessStatusCode check
                // handles this case.
                return new HttpResponseMessage(HttpStatusCode.Unauthorized);
            }
        }
    }
}
