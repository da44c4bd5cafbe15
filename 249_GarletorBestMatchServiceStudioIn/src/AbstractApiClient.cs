/*
 * Builds and sends blocking HTTP calls for derived API clients, then turns their responses into
 * typed results or errors. A derived class calls SendRequest, which joins root and path, adds the
 * selected tenant as a query parameter, and builds the message through CreateRequestMessage (body,
 * authentication, then custom headers). It sends the message through a fresh HttpClient whose
 * handler chain is ConcurrentAccessHandler, then ConnectivityHandler, retries 502 responses and
 * logs the exchange. HandleServerResponse then deserializes success bodies and routes failures to
 * HandleError. The shared IApiContext is read anew on every request, so its token, URL and tenant
 * may change between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core.Models;
using Garletor.BestMatchServiceStudioIntegration.Common.DelegatingHandlers;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using Garletor.BestMatchServiceStudioIntegration.Common.UI;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Versioning;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public abstract class AbstractApiClient
    {
        private readonly ILogger _log;
        private readonly ILoggerFactory _logFactory;
        private readonly INetworkConnectivity _networkConnectivity;
        private readonly IEventAggregator _eventAggregator;
        private readonly INetworkConnectionChecker _networkConnectionChecker;
        /// <summary>
        /// Set once in the constructor as the build version with a "2024-" prefix, and sent in the
        /// caller-app header of every authenticated request.
        /// </summary>
        private readonly string _studioVersion;
        private const string LanguageCloudTrackingHeader = "Tracking";
        private const string CallerAppHeader = "X-LC-Caller-App";

        protected AbstractApiClient(IApiContext apiContext, ILoggerFactory logFactory, INetworkConnectivity networkConnectivity, IEventAggregator eventAggregator, INetworkConnectionChecker networkConnectionChecker)
        {
            Context = apiContext;
            _networkConnectivity = networkConnectivity;
            _studioVersion = "2024-" + Versions.GetBuildVersion();
            _log = logFactory.CreateLogger<AbstractApiClient>();
            _logFactory = logFactory;
            _eventAggregator = eventAggregator;
            _networkConnectionChecker = networkConnectionChecker;
        }

        /// <summary>
        /// Read on each send for URL, tenant, token and tracking values, so replacing it affects
        /// only later calls.
        /// </summary>
        protected IApiContext Context { get; set; }

        /// <summary>
        /// Called again for each retry, because HttpClient refuses to send the same
        /// HttpRequestMessage twice. Custom headers are added after the authentication headers.
        /// </summary>
        protected HttpRequestMessage CreateRequestMessage(string requestUri, HttpMethod method, object content, Dictionary<string, string> headers, bool requiresAuth)
        {
            var request = new HttpRequestMessage(method, requestUri);
            SetContentOnRequest(content, request);

            if (requiresAuth)
            {
                AddAuthenticationToRequest(request);
            }

            if (headers != null)
            {
                AddHeadersToRequest(headers, request);
            }
            return request;
        }

        private void AddHeadersToRequest(Dictionary<string, string> headers, HttpRequestMessage request)
        {
            foreach (var headerName in headers.Keys)
            {
                request.Headers.Add(headerName, headers[headerName]);
            }
        }

        /// <summary>
        /// Each header is decided on its own. The bearer token is set only for a non-empty context
        /// token, and the tracking header only when both application key and instance id are
        /// non-empty. The caller-app header is always added.
        /// </summary>
        private void AddAuthenticationToRequest(HttpRequestMessage request)
        {
            string accessToken = null;

            if (!string.IsNullOrEmpty(Context.AccessToken))
            {
                accessToken = Context.AccessToken;
            }

            if (!string.IsNullOrEmpty(accessToken))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("bearer", accessToken);
            }

            if (!string.IsNullOrEmpty(Context.ApplicationKey) && !string.IsNullOrEmpty(Context.ApplicationInstanceId))
            {
                var trackinAdditionalHeader
                    = $"applicationKey=" + Context.ApplicationKey + " applicationInstance=" + Context.ApplicationInstanceId;

                request.Headers.Add(LanguageCloudTrackingHeader, trackinAdditionalHeader);
            }

            // add caller type (studio 2024)
            request.Headers.Add(CallerAppHeader, $"GARLETORStudio/{_studioVersion}");
        }

        /// <summary>
        /// A null content leaves the request without a body, and ready HttpContent is used as
        /// given. Any other object becomes a UTF-8 JSON body.
        /// </summary>
        private void SetContentOnRequest(object content, HttpRequestMessage request)
        {
            if (content == null)
            {
                return;
            }

            if (content is HttpContent)
            {
                request.Content = content as HttpContent;
                return;
            }

            var jsonContent = SerializeContent(content);
            request.Content = new StringContent(jsonContent, new UTF8Encoding(), "application/json");
        }

        /// <summary>
        /// Serialize Content to JSON using settings the Language Cloud expects (only values set, camelCase convention)
        /// </summary>
        private string SerializeContent(object content)
        {
            // Example: an object with Name = null, Count = 0 and MaxHits = 5 becomes
            // {"maxHits":5}.
            var jsonSerializerSettings = new JsonSerializerSettings
            {
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver(),
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            var jsonContent = JsonConvert.SerializeObject(content, jsonSerializerSettings);
            return jsonContent;
        }

        /// <summary>
        /// Uses the context API URL as root; the other overload lets callers target a different
        /// root.
        /// </summary>
        protected virtual HttpResponseMessage SendRequest(string path, HttpMethod method, object content, Dictionary<string, string> headers = null, bool requiresAuth = true)
        {
            return SendRequest(Context.ApiUrl, path, method, content, headers, requiresAuth);
        }

        protected virtual HttpResponseMessage SendRequest(string apiRoot, string path, HttpMethod method, object content, Dictionary<string, string> headers = null, bool requiresAuth = true)
        {
            var requestUri = CreateRequestUri(apiRoot, path);

            // Since all Api calls go through here we added a handler to limit abusive calls of anyone using the GARLETOR APIs
            var concurrentAccessHandler = new ConcurrentAccessHandler(Context, new LanguageCloudCalReleaseManager(_logFactory.CreateLogger<LanguageCloudCalReleaseManager>())) { InnerHandler = new ConnectivityHandler(_logFactory.CreateLogger<ConnectivityHandler>(), _networkConnectivity, _eventAggregator, _networkConnectionChecker, new ExceptionDecoder()) { InnerHandler = new HttpClientHandler() } };
            var client = new HttpClient(concurrentAccessHandler);
            
            // With tenant id 42 and a URI already holding ?a=1, the result keeps a=1 and sets
            // tenant=LC-42, replacing any tenant value already present.
            if (!string.IsNullOrEmpty(Context.SelectedTenantId))
            {
                //Appending the selected tenant ID to the query string
                var uriBuilder = new UriBuilder(requestUri);
                var query = HttpUtility.ParseQueryString(uriBuilder.Query);
                query["tenant"] = "LC-" + Context.SelectedTenantId;
                uriBuilder.Query = query.ToString();
                requestUri = uriBuilder.ToString();
            }
            
            var request = CreateRequestMessage(requestUri, method, content, headers, requiresAuth);
            HttpResponseMessage response;
            try
            {
                // .Result blocks the calling thread and wraps failures in an AggregateException,
                // which is why the catch inspects InnerException.
                response = client.SendAsync(request).Result;

                // Retry 502 BadGateway errors
                for (var i = 0; i < 3 && response.StatusCode == HttpStatusCode.BadGateway; i++)
                {
                    request = CreateRequestMessage(requestUri, method, content, headers, requiresAuth);
                    response = client.SendAsync(request).Result;
                }

                LogResponse(content, requestUri, response);
            }
            catch (Exception e)
            {
                // Only the offline case becomes an exception. Any other failure yields a null
                // response, which HandleServerResponse maps to default(T) and HandleError ignores.
                if (e.InnerException is StudioOfflineException)
                {
                    throw new LanguageCloudOfflineException(StringResources.LanguageCloudError_OfflineError);
                }

                return null;
            }
            finally
            {
                client.Dispose();
            }

            return response;
        }

        /// <summary>
        /// Sends one body-less, authenticated request per tenant, without the concurrency handler,
        /// and discards every response. When the selected tenant is missing from a non-null list,
        /// it is appended to the caller's own list. With an empty list and no selected tenant,
        /// nothing is sent.
        /// </summary>
        protected void SendRequestAndForget(string apiRoot, string path, HttpMethod method, List<string> additionalTenantsToRelease)
        {
            var requestUri = CreateRequestUri(apiRoot, path);
            additionalTenantsToRelease = additionalTenantsToRelease ?? new List<string>();
            var connectivityHandler = new ConnectivityHandler(_logFactory.CreateLogger<ConnectivityHandler>(), _networkConnectivity, _eventAggregator, _networkConnectionChecker, new ExceptionDecoder()) { InnerHandler = new HttpClientHandler() };
            using var client = new HttpClient(connectivityHandler);

            if (!string.IsNullOrEmpty(Context.SelectedTenantId) && !additionalTenantsToRelease.Contains(Context.SelectedTenantId))
            {
                additionalTenantsToRelease.Add(Context.SelectedTenantId);
            }
            
            var uriBuilder = new UriBuilder(requestUri);
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);
            // One query collection is reused, so each pass overwrites tenant, and other parameters
            // from path stay.
            foreach (var additionalTenantId in additionalTenantsToRelease)
            {
                //Appending the tenant ID to the query string
                query["tenant"] = "LC-" + additionalTenantId;
                uriBuilder.Query = query.ToString();
                requestUri = uriBuilder.ToString();
                var request = CreateRequestMessage(requestUri, method, null, null, true);

                try
                {
                    _ = client.SendAsync(request).Result;
                }
                catch (Exception e)
                {
                    if (e.InnerException is StudioOfflineException)
                    {
                        throw new LanguageCloudOfflineException(StringResources.LanguageCloudError_OfflineError);
                    }
                }
            }
        }

        /// <summary>
        /// Re-serializes the request content for the debug log (null logs as "null"). It then reads
        /// the response body, which SendAsync has already buffered by default, so
        /// HandleServerResponse can still read it afterwards.
        /// </summary>
        private void LogResponse(object content, string requestUri, HttpResponseMessage response)
        {
            if (_log == null)
            {
                return;
            }

            // serialize outbound message
            var jsonSerializerSettings = new JsonSerializerSettings
            {
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver(),
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            var jsonContent = JsonConvert.SerializeObject(content, jsonSerializerSettings);

            _log.LogDebug("{0}Request => Uri: {1}{2}Content: {3}",
                                  Environment.NewLine, requestUri, Environment.NewLine, jsonContent);

            _log.LogDebug("{0}Response => Uri: {1}{2}Headers: {3}{4}Content: {5}{6}Status: {7}",
                                  Environment.NewLine, requestUri, Environment.NewLine, response.Headers.ToString(), Environment.NewLine,
                                  response.Content.ReadAsStringAsync().Result, Environment.NewLine, response.StatusCode.ToString());
        }

        /// <summary>
        /// Leaves exactly one slash at the join when both sides agree. "root" + "items" gives
        /// "root/items", and "root/" + "/items" gives "root/items". When only one side has the
        /// slash, the parts are joined as they are. Neither argument may be null.
        /// </summary>
        private static string CreateRequestUri(string apiRoot, string path)
        {
            if (!apiRoot.EndsWith("/") && !path.StartsWith("/"))
            {
                apiRoot += "/";
            }
            else if (apiRoot.EndsWith("/") && path.StartsWith("/"))
            {
                apiRoot = apiRoot.Substring(0, apiRoot.Length - 1);
            }

            var requestUri = apiRoot + path;
            return requestUri;
        }

        /// <summary>
        /// Returns the first TR_ID header value for the error logs, or a fixed placeholder when
        /// that header is absent.
        /// </summary>
        private string GetTraceId(HttpResponseMessage response)
        {
            var traceId = "trace_id not available";
            if (response.Headers.TryGetValues("TR_ID", out var ids))
            {
                traceId = ids.First();
            }

            return traceId;
        }

        /// <summary>
        /// Handles invalid responses from the server. 
        /// </summary>
        protected void HandleError(HttpResponseMessage response)
        {
            // A body that fails to parse, or that parses to null (such as an empty one, where
            // ToString then throws inside the try), ends in a LanguageCloudException with the
            // status, the reason phrase and the connection-failed text. A parsed body is copied,
            // with the HTTP status and any details, into an ApiErrorResponse for
            // ApiClientErrorHandler.
            if (response == null || response.IsSuccessStatusCode)
            {
                return;
            }

            var jsonResponse = response.Content.ReadAsStringAsync().Result;
            ExceptionResponse responseMessage;
            try
            {
                responseMessage = JsonConvert.DeserializeObject<ExceptionResponse>(jsonResponse);
                _log?.LogError("Trace_id {0}: RequestUri: {1}, ReasonPhrase: {2} => {3}", GetTraceId(response), response.RequestMessage.RequestUri, response.ReasonPhrase, responseMessage.ToString());
            }
            catch (Exception)
            {
                _log?.LogError("Trace_id {0}: RequestUri: {1}, ReasonPhrase: {2}", GetTraceId(response), response.RequestMessage.RequestUri, response.ReasonPhrase);
                throw new LanguageCloudException(response.StatusCode.ToString(), response.ReasonPhrase, StringResources.LanguageCloudError_ConnectionFailed);
            }

            var errorHandler = new ApiClientErrorHandler();

            var errorResponse = new ApiErrorResponse
            {
                ErrorCode = responseMessage.ErrorCode,
                Message = responseMessage.Message,
                StatusCode = (int?)response.StatusCode,
                Details = responseMessage.Details?.Select(detail => new Details
                {
                    Value = detail.Value,
                    Code = detail.Code,
                    Name = detail.Name
                }).ToList()
            };

            errorHandler.HandleError(errorResponse);
        }

        /// <summary>
        /// Reads the response content and converts it to the given type.
        /// If the response status code is invalid an exception is thrown.
        /// </summary>
        protected T HandleServerResponse<T>(HttpResponseMessage response)
        {
            // A null response yields default(T). If HandleError returns without throwing, the
            // error body is then deserialized as T.
            if (response == null)
            {
                return default(T);
            }

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var jsonResponse = response.Content.ReadAsStringAsync().Result;

            // Deserialization needs specific settings different from serializer
            var deserializerSettings = new JsonSerializerSettings()
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore
            };
            // No camel-case resolver is needed, because Json.NET matches property names
            // case-insensitively when reading.
            return JsonConvert.DeserializeObject<T>(jsonResponse, deserializerSettings);
        }
    }
}
