/*
 * Sends the API clients' HTTP requests and turns failed responses into exceptions.
 * SendRequestAsync joins the relative path to BaseUrl and serializes any non-HttpContent body as
 * JSON. It sends the request through Client and returns the response, which the caller reads and
 * disposes. When HandleErrorsForResponse is set, a non-success status is routed through a chain of
 * exception handlers, together with the trace id found by GetTraceId. Client, Logger and
 * TraceIdHeader must be filled in before the first call, as GroupShareClientBuilder.Build does.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using GARLETOR.ApiClientSDK.GS.Exceptions;
using GARLETOR.ApiClientSDK.GS.Exceptions.ExceptionHandler;
using GARLETOR.ApiClientSDK.GS.Helpers;
using GARLETOR.ApiClientSDK.GS.Models;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    /// <summary>
    /// The base builder for httpclients
    /// </summary>
    public sealed class GroupshareRestClient
    {
        /// <summary>
        /// Used only for request bodies written here, and null properties are left out of the JSON.
        /// </summary>
        internal JsonSerializerSettings JsonSerializerSettings { get; set; }

        internal HttpClient Client { get; set; }

        internal ILogger Logger { get; set; }

        /// <summary>
        /// Header name that GetTraceId looks up, first on the response and then on the request.
        /// </summary>
        internal string TraceIdHeader { get; set; }

        public string BaseUrl { get; internal set; }

        /// <summary>
        /// When false, non-success responses are returned to the caller unchanged instead of going
        /// through the exception handler chain.
        /// </summary>
        public bool HandleErrorsForResponse { get; set; }

        public GroupshareRestClient()
        {
            JsonSerializerSettings = new JsonSerializerSettings
            {
                ContractResolver = new CamelCaseExceptDictionaryKeysResolver(),
                NullValueHandling = NullValueHandling.Ignore
            };
        }

        public async Task<HttpResponseMessage> SendRequestAsync(
            string url,
            HttpMethod method,
            object requestContent = null,
            CancellationToken cancellationToken = default,
            string accept = null)
        {
            // A null or empty BaseUrl leaves url as given. Otherwise exactly one slash joins the
            // two, so base 'srv/' and url '/api/x' give 'srv/api/x'.
            if (!string.IsNullOrEmpty(BaseUrl))
            {
                url = $"{BaseUrl.TrimEnd('/')}/{url.TrimStart('/')}";
            }

            Logger.LogInformation("Calling {HttpMethod} {Url}", method, url);

            var uriBuilder = new UriBuilder(url);

            // Disposing the request message at the end of this block also disposes its content,
            // including an HttpContent the caller passed in.
            using (var requestMessage = new HttpRequestMessage(method, uriBuilder.Uri))
            {
                if (accept != null)
                {
                    requestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                }

                // A null body sends a request with no content.
                if (requestContent != null)
                {
                    switch (requestContent)
                    {
                        // Prebuilt content, such as stream or multipart content, is sent as it is.
                        case HttpContent httpContent:
                            requestMessage.Content = httpContent;
                            break;

                        default: // handle as a json object
                            // Any other object becomes UTF-8 JSON with content type
                            // application/json.
                            var requestJson = JsonConvert.SerializeObject(requestContent, JsonSerializerSettings);
                            requestMessage.Content = new StringContent(
                                requestJson,
                                new UTF8Encoding(),
                                "application/json");
                            break;
                    }
                }

                HttpResponseMessage result = null;

                try
                {
                    // Only HttpRequestException is caught and logged here. Cancellation and other
                    // exceptions propagate without this log line.
                    result = await Client.SendAsync(requestMessage, cancellationToken).ConfigureAwait(false);
                }
                catch (HttpRequestException exception)
                {
                    // result is still null here, so the trace id can only come from the request
                    // headers, where a trace id handler in the chain may have added it.
                    Logger.LogError(exception, "Exception TraceId : {GetTraceId}", GetTraceId(requestMessage, result)); 
                    throw;
                }

                if (!result.IsSuccessStatusCode && HandleErrorsForResponse)
                {
                    // ResponseContent is left empty here and filled in after the body has been
                    // read.
                    await HandleUnsuccessfulResponseByStatusCode(new ApiExceptionModel
                    {
                        Method = method,
                        StatusCode = result.StatusCode,
                        Url = url,
                        TraceId = GetTraceId(requestMessage, result)
                    }, result);
                }

                Logger.LogInformation("Received successful result from {HttpMethod} {Url}", method, url);

                return result;
            }
        }

        /// <summary>
        /// Reads the body, stores its parsed message on the model and logs the raw text. It then
        /// passes the model to the handlers in a fixed order: method not allowed, server side,
        /// client side, no permission, not found, conflict. If no handler throws, the task
        /// completes normally and the caller goes on to return the response.
        /// </summary>
        private async Task HandleUnsuccessfulResponseByStatusCode(
            ApiExceptionModel apiException,
            HttpResponseMessage response)
        {
            var responseMessage = await GetResponseMessage(response);
            var parsedResponse = responseMessage.ParseResponseForMessage();
            apiException.ResponseContent = parsedResponse;
            Logger.LogError($"Server returned unsuccessful status code : {response.StatusCode}, Message : {responseMessage} Exception TraceId : "+ apiException.TraceId);
            var methodNotAllowedExceptionHandler = new ApiMethodNotAllowedExceptionHandler();
            var serverSideExceptionHandler = new ServerSideExceptionHandler();
            var clientSideExceptionHandler = new ClientSideExceptionHandler();
            var noPermissionHandler = new NoPermissionExceptionHandler();
            var resourceNotFoundExceptionHandler = new ResourceNotFoundExceptionHandler();
            var conflictExceptionHandler = new ConflictExceptionHandler();
            methodNotAllowedExceptionHandler.SetNext(serverSideExceptionHandler)
                .SetNext(clientSideExceptionHandler)
                .SetNext(noPermissionHandler)
                .SetNext(resourceNotFoundExceptionHandler)
                .SetNext(conflictExceptionHandler);
            methodNotAllowedExceptionHandler.HandleException(apiException);
        }

        /// <summary>
        /// Prefers the first value of the trace header on the response and falls back to the
        /// request's. Returns null when neither has the header.
        /// </summary>
        private string GetTraceId(HttpRequestMessage request, HttpResponseMessage response)
        {
            string traceId = null;
            if (response != null)
            {
                if (response.Headers.TryGetValues(TraceIdHeader, out var headerValues))
                {
                    traceId = headerValues.FirstOrDefault();
                }
            }

            if (traceId == null && request != null)
            {
                if (request.Headers.TryGetValues(TraceIdHeader, out var headerValues))
                {
                    traceId = headerValues.FirstOrDefault();
                }
            }

            return traceId;
        }

        /// <summary>
        /// Returns an empty string for a null response and the response's ToString text when there
        /// is no content, so the error log always has a message.
        /// </summary>
        private async Task<string> GetResponseMessage(HttpResponseMessage message)
        {
            if (message == null)
            {
                return string.Empty;
            }

            if (message.Content == null)
            {
                return message.ToString();
            }

            return await message.Content.ReadAsStringAsync();
        }
    }
}
