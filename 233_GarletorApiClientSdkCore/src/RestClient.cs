using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.Core.Interfaces;
using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.ApiClientSdk.Core
{
    /// <summary>
    ///     Rest client used internally for making REST API calls
    /// </summary>
    public class RestClient
    {
        /// <summary>
        /// Defaults to camelCase property names with dictionary keys left unchanged, and null
        /// values are omitted when serializing.
        /// </summary>
        public JsonSerializerSettings JsonSerializerSettings { get; internal set; }

        /// <summary>
        ///     The HttpClient used to send the requests.
        /// </summary>
        internal HttpClient Client { get; set; }

        /// <summary>
        ///     This configures the Microsoft.Extensions.Logging.ILogger object that the API code uses to log internal SDK debugging information.
        /// </summary>
        internal ILogger Logger { get; set; }

        /// <summary>
        ///     Optional function that rewrites the request url before the request is sent.
        /// </summary>
        internal Func<string, string> ServiceResolver { get; set; }

        /// <summary>
        ///     This configures the callback action that will be called on each request.
        /// It passed the path called, the HttpResponseMessage and a TimeSpan. TimeSpan will measure total time for processing the call.
        /// </summary>
        internal Action<string, HttpResponseMessage, TimeSpan> Metrics { get; set; }

        /// <summary>
        ///     Name of the TR_ID header used for logging requests. Client instances will fall back to the default LanguageCloudTraceIdHeader
        ///     or the one the user has defined In their own ApiClientFactory.
        /// </summary>
        internal string TraceIdHeader { get; set; }

        public string BaseUrl { get; internal set; }

        internal RestClient()
        {
            var settings = new CamelCasePropertyNamesContractResolver();
            settings.NamingStrategy.ProcessDictionaryKeys = false;

            JsonSerializerSettings = new JsonSerializerSettings
            {
                ContractResolver = settings,
                NullValueHandling = NullValueHandling.Ignore
            };
        }

        /// <summary>
        ///     Method to send a request with payload (POST, PUT, PATCH methods) to be used in cases such as streaming of responses
        /// </summary>
        /// <param name="url">Url to be invoked</param>
        /// <param name="method">Method to be used</param>
        /// <param name="requestContent">The object containing the payload</param>
        /// <param name="httpCompletionOption">HttpCompletionOption directive</param>
        /// <param name="cancellationToken">CancellationToken for the request</param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendRequestAsync(string url, HttpMethod method, object requestContent,
            HttpCompletionOption httpCompletionOption, CancellationToken cancellationToken)
        {
            return await SendRequest(url, method, requestContent, httpCompletionOption, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        ///     Method to send a request with payload (POST, PUT, PATCH methods) to be used in cases such as streaming of responses,
        ///     used if using the default (ResponseContentRead) for HttpCompletionOption
        /// </summary>
        /// <param name="url">Url to be invoked</param>
        /// <param name="method">Method to be used</param>
        /// <param name="requestContent">The object containing the payload</param>
        /// <param name="cancellationToken">CancellationToken for the request</param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendRequestAsync(string url, HttpMethod method, object requestContent,
            CancellationToken cancellationToken)
        {
            return await SendRequest(url, method, requestContent, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        ///     Method to send a request using HttpRequestMessage object
        /// </summary>
        /// <param name="url">Url to be invoked</param>
        /// <param name="method">Method to be used</param>
        /// <param name="requestMessage">HttpRequestMessage object to be used in the request</param>
        /// <param name="httpCompletionOption">HttpCompletionOption directive</param>
        /// <param name="cancellationToken">CancellationToken for the request</param>
        /// <returns></returns>
        protected async Task<HttpResponseMessage> SendRequestAsyncInternal(string url, HttpMethod method, HttpRequestMessage requestMessage,
            HttpCompletionOption httpCompletionOption, CancellationToken cancellationToken)
        {
            string requestMessageContent = "[Content not available]";

            // Ensure no double-ups of the base url such as https://host/foo//bar
            if (!string.IsNullOrEmpty(BaseUrl)) url = BaseUrl.TrimEnd('/') + "/" + url.TrimStart('/');

            // Provide a serviceResolver func rewrite the request url
            if (ServiceResolver != null)
            {
                var resolved = ServiceResolver.Invoke(url);
                Logger.LogInformation($"Calling {method.ToString()} {url} (resolved to: {resolved})");
                url = resolved;
            } else
            {
                Logger.LogInformation($"Calling {method.ToString()} {url}");
            }

            var safeBuilder = new UriBuilder(url);

            requestMessage.Method = method;
            requestMessage.RequestUri = safeBuilder.Uri;

            HttpResponseMessage result = null;
            var s = new Stopwatch();

            try
            {
                s.Start();
                // Only HttpRequestException is wrapped. Cancellation and timeouts surface as
                // TaskCanceledException unchanged.
                result = await Client.SendAsync(requestMessage, httpCompletionOption, cancellationToken).ConfigureAwait(false);
            }
            catch (HttpRequestException ex)
            {
                throw new ApiConnectionException(url, method, ex)
                {
                    RequestMessage = requestMessageContent,
                    TraceId = GetTraceId(requestMessage, result)
                };
            }
            finally
            {
                s.Stop();
                // Runs on both success and failure. On failure result is null, and the elapsed
                // time covers only the send itself.
                Metrics?.Invoke("requestTiming", result, s.Elapsed);
            }

            // Specialization for status code Forbidden means that we will try to deserialize the response content and check if the error was an Ip restriction error
            if (result.StatusCode == HttpStatusCode.Forbidden)
            {
                // Reads the body once here. GetResponseMessage below reads it again, which relies
                // on the content being buffered. With ResponseHeadersRead a second read of the
                // stream may fail.
                var (errorDetails, resultContent) = await ExtractErrorDetails(result);
                if (errorDetails?.ErrorCode == "invalid_ip")
                {
                    // The exception reports the final request uri, after resolving, instead of the
                    // pre-resolver url used for ApiErrorException.
                    throw new IpRestrictedException(requestMessage.RequestUri.ToString(), method, result.StatusCode, resultContent)
                    {
                        RequestMessage = requestMessageContent,
                        ResponseMessage = await GetResponseMessage(result),
                        TraceId = GetTraceId(requestMessage, result),
                        ApiError = errorDetails ?? new ApiErrorResponse(),
                    };
                }

                // Non i-pr violating forbidden exception - don't know what caused this, consumer must inspect the content to know why
                throw new ApiForbiddenException(requestMessage.RequestUri.ToString(), method, result.StatusCode, resultContent)
                {
                    RequestMessage = requestMessageContent,
                    ResponseMessage = await GetResponseMessage(result),
                    TraceId = GetTraceId(requestMessage, result),
                    ApiError = errorDetails ?? new ApiErrorResponse(),
                };
            }

            if (result.StatusCode == HttpStatusCode.Unauthorized)
            {
                var (error, resultContent) = await ExtractErrorDetails(result);
                throw new ApiUnauthorizedException(requestMessage.RequestUri.ToString(), method, result.StatusCode, resultContent)
                {
                    RequestMessage = requestMessageContent,
                    ResponseMessage = await GetResponseMessage(result),
                    TraceId = GetTraceId(requestMessage, result),
                    ApiError = error ?? new ApiErrorResponse(),
                };
            }

            // Some kind of other error we don't know what it is, and something went horribly wrong!
            // 500 or some unknown status code not handled by the generator
            if (!result.IsSuccessStatusCode)
            {
                var (errorDetails, resultContent) = await ExtractErrorDetails(result);
                // Also fires for 3xx codes that were not followed, because IsSuccessStatusCode
                // covers 2xx only.
                throw new ApiErrorException(errorDetails ?? new ApiErrorResponse(), result.StatusCode, url, method, resultContent)
                {
                    RequestMessage = requestMessageContent,
                    ResponseMessage = await GetResponseMessage(result),
                    TraceId = GetTraceId(requestMessage, result),
                };
            }

            Logger.LogInformation($"Received successfull result from {method.ToString()} {url}");

            return result;
        }

        internal void UpdateJsonSerializerSettings(JsonSerializerSettings settings)
        {
            JsonSerializerSettings = settings;
        }

        #region private helpers

        private HttpContent GetHttpContent(object requestContent)
        {
            HttpContent httpContent = null;

            // HttpContent is passed through as is. Any other non-null object is serialized to
            // UTF-8 JSON with the current settings.
            if (requestContent != null)
            {
                if (requestContent is HttpContent content)
                {
                    httpContent = content;
                }
                else
                {
                    httpContent = new StringContent(SerializeContent(requestContent), new UTF8Encoding(), "application/json");
                }
            }

            return httpContent;
        }

        private async Task<HttpResponseMessage> SendRequest(string url, HttpMethod method, object requestContent,
                HttpCompletionOption httpCompletionOption, CancellationToken cancellationToken)
        {
            // We need to handle the existence (or not) of content to be passed as payload inside the requests

            HttpContent httpContent = GetHttpContent(requestContent);

            // Disposing the request also disposes its content once the response has been produced.
            using (var requestMessage = new HttpRequestMessage())
            {
                if (requestContent != null)
                {
                    requestMessage.Content = httpContent;
                }

                return await SendRequestAsyncInternal(url, method, requestMessage, httpCompletionOption, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Errors during deserialization are swallowed, so a body that is not JSON yields a null or
        /// partly filled ApiErrorResponse while the raw text is still returned.
        /// </summary>
        private static async Task<(ApiErrorResponse ApiErrorResponse, string resultContent)> ExtractErrorDetails(HttpResponseMessage result)
        {
            ApiErrorResponse apiError = null;
            string resultContent = null;

            if (result.Content != null)
            {
                resultContent = await result.Content.ReadAsStringAsync();

                apiError = JsonConvert.DeserializeObject<ApiErrorResponse>(resultContent, new JsonSerializerSettings()
                {
                    Error = (sender, args) =>
                    {
                        args.ErrorContext.Handled = true;
                        // Don't log and fubar due to conversion issues
                    }
                });
            }

            return (apiError, resultContent);
        }

        /// <summary>
        /// Prefers the trace id echoed in the response, then falls back to the one sent on the
        /// request. Returns null when neither carries the header.
        /// </summary>
        private string GetTraceId(HttpRequestMessage request, HttpResponseMessage response)
        {
            string traceID = null;

            if (response != null && response.Headers.TryGetValues(TraceIdHeader, out var newTraceListing))
            {
                traceID = newTraceListing.FirstOrDefault();
            }

            if (traceID == null && request != null && request.Headers.TryGetValues(TraceIdHeader, out newTraceListing))
            {
                traceID = newTraceListing.FirstOrDefault();
            }


            return traceID;
        }

        private async Task<string> GetResponseMessage(HttpResponseMessage message)
        {
            // NOTE! This will read the entire response stream into a string.
            // It will be quite a expensive operation if the server payload is huge.
            var sb = new StringBuilder(message?.ToString());
            if (message?.Content != null)
            {
                sb.Append(await message.Content.ReadAsStringAsync());
            }


            return sb.ToString();
        }

        private string SerializeContent(object content)
        {
            return JsonConvert.SerializeObject(content, JsonSerializerSettings);
        }

        #endregion
    }

    /// <summary>
    /// A custom version of the <see cref="RestClient"/> which adds a SendRequestAsync API method
    /// that sends a pre configured <see cref="HttpRequestMessage"/>.
    /// </summary>
    internal sealed class ExtendedRestClient : RestClient, IExtendedRestClient
    {
        /// <summary>
        /// Sends a specified HTTP request and return a <see cref="HttpResponseMessage"/>, throwing
        /// ApiException and its derivered errors if an error occurs.
        /// </summary>
        /// <param name="url">The URL to send the request to.</param>
        /// <param name="method">The <see cref="HttpMethod"/> value to use when sending the request.</param>
        /// <param name="requestMessage">The pre configured <see cref="HttpRequestMessage"/> to send.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> to use when sending the request.</param>
        /// <returns>The HttpResponseMessage returned by the request execution.</returns>
        public async Task<HttpResponseMessage> SendRequestAsync(string url, HttpMethod method, HttpRequestMessage requestMessage, CancellationToken cancellationToken)
        {
            // Uses the caller's message as is, apart from Method and RequestUri, which are
            // overwritten. The message is not disposed here.
            return await SendRequestAsyncInternal(url, method, requestMessage, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
        }
    }
}
