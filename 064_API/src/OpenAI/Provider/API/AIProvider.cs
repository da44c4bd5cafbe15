/*
 * Sends translation and connection-test requests to OpenAI-style completion or chat-completion
 * endpoints, and lists models from the public OpenAI models endpoint. Azure deployments are
 * reached through a rewritten endpoint and an api-key header. GetTranslationResponse validates the
 * shared Connection and the context, logs them, replaces language placeholders in the context's
 * texts, builds a JSON body whose shape depends on Connection.ModelType, and sends it through a
 * retry pipeline. Replies are parsed into a choice response: failures become ErrorResponse values,
 * and a successful choice is read as JSON translation units that are turned into metadata items.
 * One HttpClient, created in the constructor and released by Dispose, serves all calls, and
 * Connection is read afresh on each call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using NLog;
using Newtonsoft.Json;
using OpenAI.Provider.API.Interfaces;
using OpenAI.Provider.API.Models;
using System.Linq;
using Polly;
using Polly.Retry;
using System.Threading;

namespace OpenAI.Provider.API
{
    /// <summary>
    /// Holds one HttpClient and one retry pipeline for its whole lifetime, so callers should
    /// dispose it to release the client and its handler.
    /// </summary>
    public class AIProvider : IAIProvider, IDisposable
    {
        /// <summary>
        /// Created in InitializeHttpClient, replaced in GetModelsAsync only when found null, and
        /// released by Dispose.
        /// </summary>
        private HttpClient _httpClient;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Default api-version appended to Azure endpoints whose query has no non-blank api-version
        /// of its own.
        /// </summary>
        private const string AzureOpenAI_APIVersion = "2025-01-01-preview";
        /// <summary>
        /// Built once in the constructor and reused for every send made by TestConfiguration and
        /// the translation call.
        /// </summary>
        private readonly ResiliencePipeline<HttpResponseMessage> _retryPipeline;

        public AIProvider(ModelConnection connection)
        {
            Connection = connection;
            _retryPipeline = CreateRetryPipeline();
            InitializeHttpClient();
        }

        private ResiliencePipeline<HttpResponseMessage> CreateRetryPipeline()
        {
            // Allows up to three retries after the first attempt, so at most four sends. Waits
            // grow exponentially from one second (about 1 s, 2 s, 4 s before jitter) and never
            // exceed 30 seconds. Retries cover HttpRequestException, WebException with the four
            // listed network statuses, TaskCanceledException whose token reports no cancellation
            // request, and responses whose status IsTransientHttpError accepts. Any other outcome
            // is returned or thrown at once.
            return new ResiliencePipelineBuilder<HttpResponseMessage>()
                .AddRetry(new RetryStrategyOptions<HttpResponseMessage>
                {
                    MaxRetryAttempts = 3,
                    BackoffType = DelayBackoffType.Exponential,
                    UseJitter = true,
                    Delay = TimeSpan.FromSeconds(1),
                    MaxDelay = TimeSpan.FromSeconds(30),
                    ShouldHandle = new PredicateBuilder<HttpResponseMessage>()
                        .Handle<HttpRequestException>()
                        .Handle<TaskCanceledException>(ex => !ex.CancellationToken.IsCancellationRequested)
                        .Handle<WebException>(ex => 
                            ex.Status == WebExceptionStatus.NameResolutionFailure ||
                            ex.Status == WebExceptionStatus.ConnectFailure ||
                            ex.Status == WebExceptionStatus.Timeout ||
                            ex.Status == WebExceptionStatus.ConnectionClosed)
                        .HandleResult(response => 
                            !response.IsSuccessStatusCode && 
                            IsTransientHttpError(response.StatusCode)),
                    OnRetry = args =>
                    {
                        // AttemptNumber counts from zero, so adding one logs the first retry as
                        // attempt 1.
                        var attempt = args.AttemptNumber + 1;
                        var delay = args.RetryDelay;
                        
                        if (args.Outcome.Exception != null)
                        {
                            _logger.Warn("Retry attempt {attempt} after {delay}ms due to exception: {exception}", 
                                attempt, delay.TotalMilliseconds, args.Outcome.Exception.Message);
                        }
                        else if (args.Outcome.Result != null)
                        {
                            _logger.Warn("Retry attempt {attempt} after {delay}ms due to HTTP {statusCode}", 
                                attempt, delay.TotalMilliseconds, args.Outcome.Result.StatusCode);
                        }
                        
                        // No asynchronous work is done in this callback, so the default ValueTask
                        // completes it at once.
                        return default;
                    }
                })
                .Build();
        }

        /// <summary>
        /// Only 408, 500, 502, 503 and 504 count as transient; a 401 or 429, for example, is
        /// returned after the first attempt without any retry.
        /// </summary>
        private static bool IsTransientHttpError(System.Net.HttpStatusCode statusCode)
        {
            return statusCode == System.Net.HttpStatusCode.RequestTimeout ||
                   statusCode == System.Net.HttpStatusCode.InternalServerError ||
                   statusCode == System.Net.HttpStatusCode.BadGateway ||
                   statusCode == System.Net.HttpStatusCode.ServiceUnavailable ||
                   statusCode == System.Net.HttpStatusCode.GatewayTimeout;
        }

        private void InitializeHttpClient()
        {
            // Create handler with proxy support
            var handler = new HttpClientHandler
            {
                UseProxy = true, // Always use proxy settings from system/Drarovex
                AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate
            };

            // The 300-second timeout applies to each send, so with retries and back-off one call
            // can run several times that long before it fails.
            _httpClient = new HttpClient(handler)
            {
                Timeout = TimeSpan.FromSeconds(300) // 5 minutes for instruction requests
            };

            // Configure ServicePointManager for better connection handling
            System.Net.ServicePointManager.DefaultConnectionLimit = 10;
            // ServicePointManager values are process-wide static settings, so they are not limited
            // to this instance, and each new instance sets them again.
            System.Net.ServicePointManager.MaxServicePointIdleTime = 120000; // 2 minutes

            // Default headers go on every request this client sends, including the models query
            // and each retried send.
            _httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
            _httpClient.DefaultRequestHeaders.Add("Connection", "keep-alive");
        }

        /// <summary>
        /// Read on each call rather than copied, so assigning a new connection affects the next
        /// request; several methods dereference it without a null check, so it must be set before
        /// they run.
        /// </summary>
        public ModelConnection Connection { get; set; }

        /// <summary>
        /// Lists models with a plain GET to the fixed OpenAI models endpoint, outside the retry
        /// pipeline, so network exceptions reach the caller. A success status yields the Data list
        /// of the parsed body, which is null when the body or its data is missing. Any failure
        /// status yields an empty list.
        /// </summary>
        public async Task<List<OpenAIModel>> GetModelsAsync()
        {
            if (_httpClient == null)
            {
                _httpClient = new HttpClient();
                _httpClient.Timeout = TimeSpan.FromSeconds(40);
                _httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
            }

            // The bearer header is added to the shared client's defaults only when absent, so the
            // key in use at the first call stays on the client for later calls even if
            // Connection.ApiKey changes.
            if (!_httpClient.DefaultRequestHeaders.Contains("Authorization"))
            {
                _httpClient.DefaultRequestHeaders.Add("Authorization", $"Bearer {Connection.ApiKey}");
            }

            var response = await _httpClient.GetAsync("https://api.openai.com/v1/models");
            if (response != null && response.IsSuccessStatusCode)
            {
                var responseBytes = await response.Content.ReadAsByteArrayAsync();
                var json = Encoding.UTF8.GetString(responseBytes, 0, responseBytes.Length);
                var content = JsonConvert.DeserializeObject<OpenAIModelResponse>(json);
                return await Task.FromResult(content?.Data);
            }

            return await Task.FromResult(new List<OpenAIModel>() { });
        }

        /// <summary>
        /// Mutates the context in place, so PromptText, SystemInstructions and CommentPrompt keep
        /// the substituted language names after the call returns.
        /// </summary>
        private void FormatTranslationContext(ITranslationContext context)
        {
            context.PromptText = FormatText(context.PromptText, context);
            context.SystemInstructions = FormatText(context.SystemInstructions, context);
            context.CommentPrompt = FormatText(context.CommentPrompt, context);
        }

        /// <summary>
        /// Returns null when IsValidContext rejects the connection or the context; otherwise it
        /// returns whatever GetOpenAITranslationResponse builds for the formatted context.
        /// </summary>
        public async Task<ITranslationResponse> GetTranslationResponse(ITranslationContext context)
        {
            var methodName = "GetTranslationRequest";
            if (!IsValidContext(methodName, context))
            {
                return null;
            }

            // Newlines are replaced only in this copy used for logging; the request body calls
            // GetTermsString again and keeps them.
            var termsString = GetTermsString(context.TermEntries).Replace("\n"," "); // remove newlines that may have been introduced by terminology
            // MaxTokens is only used in log for completions, set to zero for chat completions
            var maxTokens = IsChatCompletions(Connection.ModelType) ? 0 : GetApproximateMaxTokens(context);

            // Logged before FormatTranslationContext runs, so the prompt texts show their language
            // placeholders, and the completions token estimate above comes from the unformatted
            // texts.
            _logger.Info(
                "Method: {methodName}, Action: {Action}, Model: {Model}, Temperature: {Temperature}, MaxTokens: {MaxTokens}, SourceLanguage: {SourceLanguage}, TargetLanguage: {TargetLanguage}, PromptText: {PromptText}, IncludeComment: {IncludeComment}, CommentPrompt: {CommentPrompt}, SourceXml: {SourceXml}, TargetXml: {TargetXml}, Terms: {termsXml}, ProcessId: {ProcessId}",
                methodName,
                "Send",
                Connection?.Model,
                GetTemperature(),
                maxTokens,
                context.SourceLanguage,
                context.TargetLanguage,
                context.PromptText,
                context.IncludeComment,
                context.CommentPrompt,
                context.SourceXml,
                context.TargetXml,
                termsString,
                context.SegmentId
            );

            // Placeholders must be replaced before the body is built, because the body is read
            // straight from these context fields.
            FormatTranslationContext(context);

            return await GetOpenAITranslationResponse(context);
        }

        /// <summary>
        /// Rebuilds an Azure endpoint as scheme, host and port plus
        /// /openai/deployments/{deployment}/chat/completions or /completions, keeping the query and
        /// adding the default api-version when it is missing. Returns null for a blank, relative or
        /// non-HTTPS endpoint, or when neither the path nor the model yields a deployment. Example:
        /// path /openai/deployments/gpt4o/chat/completions with isChatCompletions false becomes
        /// /openai/deployments/gpt4o/completions; a bare host with model " dep " and
        /// isChatCompletions true becomes /openai/deployments/dep/chat/completions.
        /// </summary>
        public static string GetAzureOpenAIEndpoint(bool isChatCompletions, string endpoint, string model)
        {
            if (string.IsNullOrWhiteSpace(endpoint))
                return null;

            if (!Uri.TryCreate(endpoint, UriKind.Absolute, out var uri))
                return null;

            if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
                return null;

            // Parse deployment name from path.
            // Supported shapes:
            //  - /openai/deployments/{deployment}/chat/completions
            //  - /openai/deployments/{deployment}/completions
            //  - /openai/deployments/{deployment}/something-else...
            var deployment = GetDeploymentFromPath(uri.AbsolutePath);

            // Fallback to the supplied model if deployment not found in path
            if (string.IsNullOrWhiteSpace(deployment))
                deployment = string.IsNullOrWhiteSpace(model) ? null : model.Trim();

            if (string.IsNullOrWhiteSpace(deployment))
                return null;

            // Build base host + rewritten path
            var pathSuffix = isChatCompletions ? "/chat/completions" : "/completions";
            // Starting from scheme, host and port alone discards the supplied path and any
            // fragment, leaving only the rebuilt deployment path.
            var builder = new UriBuilder(uri.Scheme, uri.Host, uri.Port)
            {
                Path = $"/openai/deployments/{deployment}{pathSuffix}"
            };

            // Ensure api-version query is added
            var queryDict = ParseQueryToDictionary(uri.Query);
            // The dictionary ignores key case, so an existing API-Version=x is found here and kept
            // under its original spelling.
            if (!queryDict.TryGetValue("api-version", out var apiVersion) || string.IsNullOrWhiteSpace(apiVersion))
            {
                queryDict["api-version"] = AzureOpenAI_APIVersion;
            }

            // Rebuild query string preserving any other params, without forcing ordering
            builder.Query = BuildQueryFromDictionary(queryDict);

            // A default port such as 443 for https is left out of the resulting string.
            return builder.Uri.ToString();
        }

        /// <summary>
        /// Returns the segment right after the first "deployments" segment, compared without case.
        /// The loop stops one short of the end, so a trailing "deployments" with nothing after it
        /// gives null. Example: /openai/deployments/gpt4o/chat gives gpt4o.
        /// </summary>
        private static string GetDeploymentFromPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;

            // Example: /openai/deployments/{deployment}/chat/completions
            // Split and find 'deployments' then take next segment
            var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            // Find index of 'deployments' (case-insensitive)
            for (int i = 0; i < segments.Length - 1; i++)
            {
                if (string.Equals(segments[i], "deployments", StringComparison.OrdinalIgnoreCase))
                {
                    // Next segment should be the deployment
                    return segments[i + 1];
                }
            }

            return null;
        }

        /// <summary>
        /// Splits a raw query into unescaped key/value pairs whose keys ignore case. A later
        /// duplicate overwrites an earlier one, so a=1&amp;A=2 leaves one entry, spelled a, with
        /// value 2. A key with no '=' maps to an empty string, and an empty query or a lone '?'
        /// gives an empty dictionary.
        /// </summary>
        private static Dictionary<string, string> ParseQueryToDictionary(string query)
        {
            var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(query))
                return dict;

            // Only one leading '?' is removed, matching how Uri.Query starts when a query exists.
            var trimmed = query[0] == '?' ? query.Substring(1) : query;
            if (string.IsNullOrEmpty(trimmed))
                return dict;

            var pairs = trimmed.Split(new[] { '&' });
            foreach (var pair in pairs)
            {
                var idx = pair.IndexOf('=');
                if (idx < 0)
                {
                    // key without value
                    var key0 = Uri.UnescapeDataString(pair);
                    dict[key0] = string.Empty;
                    continue;
                }

                var key = Uri.UnescapeDataString(pair.Substring(0, idx));
                var val = Uri.UnescapeDataString(pair.Substring(idx + 1));
                dict[key] = val;
            }

            return dict;
        }

        /// <summary>
        /// Escapes each key and value with Uri.EscapeDataString and joins the pairs with '&amp;' in
        /// the dictionary's enumeration order. A valueless key comes back as key=, so flag becomes
        /// flag=. Returns an empty string, not null, for a null or empty dictionary.
        /// </summary>
        private static string BuildQueryFromDictionary(Dictionary<string, string> dict)
        {
            if (dict == null || dict.Count == 0)
                return string.Empty;

            var parts = new List<string>(dict.Count);
            foreach (var kvp in dict)
            {
                var encKey = Uri.EscapeDataString(kvp.Key);
                var encVal = Uri.EscapeDataString(kvp.Value ?? string.Empty);
                parts.Add(encKey + "=" + encVal);
            }

            return string.Join("&", parts);
        }

        /// <summary>
        /// Sends the built body through the retry pipeline and turns the outcome into a
        /// TranslationResponse. A failure status or an unsuccessful parsed reply becomes Error, and
        /// a successful parsed reply becomes MetaData. A body that cannot be parsed, under a
        /// success status, leaves both unset. Only HttpRequestException and a TaskCanceledException
        /// without a cancellation request are caught; other exceptions propagate to the caller.
        /// </summary>
        private async Task<ITranslationResponse> GetOpenAITranslationResponse(ITranslationContext context)
        {
            var methodName = nameof(GetTranslationResponse);

            HttpMethod httpMethod = new HttpMethod("POST");
            string connectionEndpoint = Connection.Endpoint;
            // Provider must not be null here; any provider name starting with Azure takes the
            // Azure endpoint and header path.
            if (Connection.Provider.StartsWith("Azure"))
            {
                // we need to tweak the endpoint for Azure, as the user will have put a dummy endpoint in for Azure
                connectionEndpoint = GetAzureOpenAIEndpoint(IsChatCompletions(Connection.ModelType), Connection.Endpoint, Connection.Model);
            }
            string requestUri = connectionEndpoint ?? "";
                
            // The ids are copied up front so every returned response, including those for caught
            // errors, carries them.
            var response = new TranslationResponse { ProcessId = context.ProcessId, SegmentId = context.SegmentId, ParagraphUnitId = context.ParagraphUnitId };

            try
            {
                var httpResponse = await _retryPipeline.ExecuteAsync(async cancellationToken =>
                {
                    // A new request message is built inside the callback on every attempt, because
                    // HttpClient will not send the same message twice; the body is serialized
                    // again each time as well.
                    using var requestMessage = new HttpRequestMessage(httpMethod, requestUri);
                    
                    string requestContent;

                    requestContent = GetOpenAIAPIRequestContent(context);
                    requestMessage.Content = new StringContent(requestContent, Encoding.UTF8, "application/json");
                    requestMessage.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

                    // we also need to change what API key header is sent to azure
                    if (Connection.Provider.StartsWith("Azure"))
                    {
                        // Azure takes the key in an api-key header, while other providers get a
                        // bearer Authorization header; these per-request headers are sent
                        // alongside the client's defaults.
                        requestMessage.Headers.Add("api-key", Connection.ApiKey);
                    }
                    else
                    {
                        requestMessage.Headers.Add("Authorization", "Bearer " + Connection.ApiKey);
                    }

                    // If every attempt returns a transient status, the pipeline hands back the
                    // last response instead of throwing, and the code below handles it like any
                    // failure status.
                    return await _httpClient.SendAsync(requestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                }, CancellationToken.None);

                // Disposing the response after its body is read releases the connection that
                // ResponseHeadersRead kept open.
                using (httpResponse)
                {
                    byte[] responseBytes = await httpResponse.Content.ReadAsByteArrayAsync();
                    var responseJson = Encoding.UTF8.GetString(responseBytes, 0, responseBytes.Length);

                    // The whole response body is logged at Info level, translated text included.
                    _logger.Info(
                        "Method: {methodName}, Action: {Action}, Status: {StatusCode}, Payload: {@responseJson}",
                        methodName,
                        "Read",
                        httpResponse.StatusCode,
                        responseJson
                    );

                    // Null when the body is not valid JSON for the response class chosen by the
                    // model type.
                    var choiceResponse = GetChoiceResponse(responseJson);

                    // Error text prefers the API's own code and message and falls back to the HTTP
                    // status. For example, a 404 whose body carries no error code yields Code
                    // NotFound with the reason phrase as Message.
                    if ((choiceResponse is { Successful: false }) || !httpResponse.IsSuccessStatusCode)
                    {
                        response.Error = new ErrorResponse
                        {
                            Code = !string.IsNullOrEmpty(choiceResponse?.Error?.Code) ? choiceResponse.Error?.Code : httpResponse.StatusCode.ToString(),
                            Message = !string.IsNullOrEmpty(choiceResponse?.Error?.Message) ? choiceResponse.Error?.Message : httpResponse.ReasonPhrase
                        };
                    }
                    else if (choiceResponse is { Successful: true })
                    {
                        var result = choiceResponse.Choice;
                        if (result != null)
                        {
                            // The choice text is expected to be JSON translation units. Entries
                            // with an empty translation are dropped, and text that is not such
                            // JSON gives an empty list.
                            response.MetaData = BuildTranslationMetaData(result).Where(item => !string.IsNullOrEmpty(item.Value)).ToList();
                        }
                    }
                }
            }
            catch (HttpRequestException httpRequestException)
            {
                _logger.Error("HTTP Request Failed after retries: {exception}", httpRequestException);
                
                response.Error = new ErrorResponse
                {
                    Code = "NetworkError",
                    Message = GetUserFriendlyNetworkErrorMessage(httpRequestException)
                };
            }
            catch (TaskCanceledException taskCanceledException) when (!taskCanceledException.CancellationToken.IsCancellationRequested)
            {
                // The filter limits this handler to cancellations whose token was not signalled,
                // such as client timeouts; a TaskCanceledException with a signalled token
                // propagates.
                _logger.Error("Request Timed Out after retries: {exception}", taskCanceledException);
                
                response.Error = new ErrorResponse
                {
                    Code = "Timeout",
                    Message = "The request timed out. Please check your network connection and try again."
                };
            }

            return response;
        }

        /// <summary>
        /// Sends a fixed test prompt using the current Connection, and reports success as a
        /// BaseResponse with no Error. A failure status or an unsuccessful parsed reply returns the
        /// API or HTTP error, and any exception is caught and turned into an error. A body that
        /// cannot be parsed under a success status falls through to the final 400 Bad Request
        /// response.
        /// </summary>
        public async Task<BaseResponse> TestConfiguration()
        {
            var methodName = nameof(TestConfiguration);

            try
            {
                var httpMethod = new HttpMethod("POST");
                string connectionEndpoint = Connection.Endpoint;
                if (Connection.Provider.StartsWith("Azure"))
                {
                    // we need to tweak the endpoint for Azure, as the user will have put a dummy endpoint in for Azure
                    connectionEndpoint = GetAzureOpenAIEndpoint(IsChatCompletions(Connection.ModelType), Connection.Endpoint, Connection.Model);
                }
                string requestUri = connectionEndpoint ?? "";

                var httpResponse = await _retryPipeline.ExecuteAsync(async cancellationToken =>
                {
                    using var requestMessage = new HttpRequestMessage(httpMethod, requestUri);
                    string requestContent;

                    requestContent = GetOpenAIAPIRequestContentTest(Connection);
                    requestMessage.Content = new StringContent(requestContent, Encoding.UTF8, "application/json");
                    requestMessage.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

                    // we also need to change what API key header is sent to azure
                    if (Connection.Provider.StartsWith("Azure"))
                    {
                        requestMessage.Headers.Add("api-key", Connection.ApiKey);
                    }
                    else
                    {
                        requestMessage.Headers.Add("Authorization", "Bearer " + Connection.ApiKey);
                    }

                    // Unlike the translation call, this uses the default completion option, so the
                    // whole body is buffered before the pipeline returns.
                    return await _httpClient.SendAsync(requestMessage, cancellationToken);
                }, CancellationToken.None);

                using (httpResponse)
                {
                    var json = await httpResponse.Content.ReadAsStringAsync();

                    _logger.Info("Method: {methodName}, Response Status: {StatusCode}, Payload: {@json}", methodName, httpResponse.StatusCode, json);

                    var choiceResponse = GetChoiceResponse(json);

                    if ((choiceResponse is { Successful: false }) || !httpResponse.IsSuccessStatusCode)
                    {
                        return new BaseResponse
                        {
                            Error = new ErrorResponse
                            {
                                Code = !string.IsNullOrEmpty(choiceResponse?.Error?.Code) ? choiceResponse.Error?.Code : httpResponse.StatusCode.ToString(),
                                Message = !string.IsNullOrEmpty(choiceResponse?.Error?.Message) ? choiceResponse.Error?.Message : httpResponse.ReasonPhrase
                            }
                        };
                    }
                    if (choiceResponse != null)
                    {
                        var message = choiceResponse.Choice;

                        // Counts as success either when the reply equals the expected test reply,
                        // ignoring case under the current culture, or when the status is a
                        // success.
                        bool success = string.Compare(message, StringResources.PromptText_SayThisIsATestResponse, StringComparison.CurrentCultureIgnoreCase) == 0
                                       || httpResponse.IsSuccessStatusCode;

                        return new BaseResponse
                        {
                            Error = !success ? new ErrorResponse
                            {
                                Code = !string.IsNullOrEmpty(choiceResponse.Error?.Code) ? choiceResponse.Error?.Code : httpResponse.StatusCode.ToString(),
                                Message = !string.IsNullOrEmpty(choiceResponse.Error?.Message) ? choiceResponse.Error?.Message : httpResponse.ReasonPhrase
                            } : null
                        };
                    }
                }
            }
            catch (HttpRequestException httpEx)
            {
                _logger.Error("Method: {methodName}, HTTP Exception: {@message}", methodName, httpEx.Message);
                
                return new BaseResponse
                {
                    Error = new ErrorResponse
                    {
                        Code = "NetworkError",
                        Message = GetUserFriendlyNetworkErrorMessage(httpEx)
                    }
                };
            }
            catch (Exception ex)
            {
                _logger.Error("Method: {methodName}, Exception: {@message}", methodName, ex.Message);
                
                // The exception's HResult number is sent as text in Code.
                return new BaseResponse
                {
                    Error = new ErrorResponse
                    {
                        Code = ex.HResult.ToString(),
                        Message = ex.Message
                    }
                };
            }

            // Reached only when the status is a success but the body could not be parsed into a
            // choice response.
            return new BaseResponse()
            {
                Error = new ErrorResponse()
                {
                    Code = "400",
                    Message = "Bad Request"
                }
            };
        }

        /// <summary>
        /// Provides user-friendly error messages for network-related HTTP exceptions
        /// </summary>
        private string GetUserFriendlyNetworkErrorMessage(HttpRequestException exception)
        {
            // Only an inner WebException gets a specific message. The three listed statuses map to
            // fixed texts, any other status reports the inner message, and all other failures
            // report the outer message.
            var innerException = exception.InnerException as System.Net.WebException;
            
            if (innerException != null)
            {
                switch (innerException.Status)
                {
                    case WebExceptionStatus.NameResolutionFailure:
                        return "Unable to resolve the server address. Please check your network connection and DNS settings.";
                    case WebExceptionStatus.ConnectFailure:
                        return "Unable to connect to the server. Please check your network connection and firewall settings.";
                    case WebExceptionStatus.Timeout:
                        return "The connection timed out. Please check your network connection and try again.";
                    default:
                        return $"Network error: {innerException.Message}";
                }
            }

            return $"HTTP Request Failed: {exception.Message}";
        }

        /// <summary>
        /// A prefix match, so both "Chat Completions" and "Chat Completions (Reasoning)" count;
        /// modelType must not be null.
        /// </summary>
        public static bool IsChatCompletions(string modelType) => modelType.StartsWith("Chat Completions");

        /// <summary>
        /// Estimates a completions token limit as one token per three characters of the full
        /// completions prompt plus 20, capped at 2048. Example: a 900-character prompt gives
        /// 900/3+20 = 320, while a 6300-character prompt gives 2120, which is capped to 2048.
        /// Throws ArgumentNullException for a null context or an empty PromptText or SourceXml.
        /// </summary>
        public int GetApproximateMaxTokens(ITranslationContext context)
        {
            var methodName = nameof(GetApproximateMaxTokens);

            if (context == null)
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, nameof(context));   
                throw new ArgumentNullException(nameof(context));
            }
            if (string.IsNullOrEmpty(context.PromptText))
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, "context.PromptText");
                throw new ArgumentNullException(nameof(context.PromptText));
            }
            if (string.IsNullOrEmpty(context.SourceXml))
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, "context.SourceXml");
                throw new ArgumentNullException(nameof(context.SourceXml));
            }

            var prompt = GetCompletionsCompatiblePrompt(context);

            var padding = 20;

            var computedMaxTokensForCompletions = (prompt.Length / 3) + padding;

            // return no more than 2048 tokens
            return computedMaxTokensForCompletions > 2048 ? 2048 : computedMaxTokensForCompletions;
        }

        /// <summary>
        /// Pushes the names of nested elements whose names start with TagPair or Locked, descending
        /// only while a node has exactly one child and that child is an element. For TagPair1
        /// holding only Locked2, which holds text, the stack gets TagPair1 then Locked2, leaving
        /// the innermost on top. A node with any other name ends the walk without being pushed.
        /// </summary>
        private static void GetParentTagPairs(XmlNode node, Stack<string> elements)
        {
            if (node.Name.StartsWith("TagPair", StringComparison.CurrentCultureIgnoreCase) ||
                node.Name.StartsWith("Locked", StringComparison.CurrentCultureIgnoreCase))
            {
                elements.Push(node.Name);
                if (node.HasChildNodes && node.ChildNodes.Count == 1 && node.FirstChild.NodeType == XmlNodeType.Element)
                {
                    GetParentTagPairs(node.FirstChild, elements);
                }
            }
        }

        /// <summary>
        /// Parses a JSON object containing the translation and optional comment into a TransUnitCollection and then converts this
        /// to a list of MetaData objects
        /// </summary>
        /// <param name="choiceResult"></param>
        /// <returns></returns>
        public List<MetaDataItem> BuildTranslationMetaData(string choiceResult)
        {
            // A deserialization exception yields an empty collection, so malformed choice text
            // produces an empty list rather than an error.
            TransUnitCollection transUnits = null;
            try
            {
                transUnits = JsonConvert.DeserializeObject<TransUnitCollection>(choiceResult);
            }
            catch (Exception)
            {
                transUnits = new TransUnitCollection();
            }

            List<MetaDataItem> result = new List<MetaDataItem>();
            foreach (var transUnit in transUnits.TransUnits)
            {
                result.Add(new MetaDataItem
                {
                    Value = transUnit.Translation,
                    Comment = transUnit.Comment,
                });
            }
            return result;
        }

        /// <summary>
        /// Picks the response class from the model type and returns null instead of throwing when
        /// the JSON does not fit it.
        /// </summary>
        private IChoiceResponse GetChoiceResponse(string json)
        {
            if (IsChatCompletions(Connection.ModelType))
            {
                try
                {
                    return JsonConvert.DeserializeObject<ChatResponse>(json);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
            {
                try
                {
                    return JsonConvert.DeserializeObject<CompletionResponse>(json);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Temperature is stored as a percentage, and 75 is used when the connection is null; so 30
        /// gives 0.3 and the fallback gives 0.75.
        /// </summary>
        private float GetTemperature()
        {
            var temp = Connection?.Temperature ?? 75;
            return (float)temp / 100;
        }

        /// <summary>
        /// Builds the request body for the translation call. Chat model types send a system
        /// message, then user messages in a fixed order: Source, then Translation, Terms and
        /// Comment when present, then User Prompt when PromptText is not blank. Completions model
        /// types send one prompt string from GetCompletionsCompatiblePrompt with a computed token
        /// limit.
        /// </summary>
        private string GetOpenAIAPIRequestContent(ITranslationContext request)
        {
            if (IsChatCompletions(Connection.ModelType))
            {
                var messages = new List<ChatMessage> {
                    new ChatMessage {  MessageRole = ChatMessage.ChatMessageRole.system, Content = request.SystemInstructions },
                    new ChatMessage { MessageRole = ChatMessage.ChatMessageRole.user, Content = "Source: " + request.SourceXml } };

                // The existing target is sent only when IncludeTranslation is set and the target
                // has non-whitespace text.
                if (request.IncludeTranslation && !string.IsNullOrEmpty(request.TargetXml?.Trim()))
                {
                    messages.Add(
                        new ChatMessage { MessageRole = ChatMessage.ChatMessageRole.user, Content = "Translation: " + request.TargetXml }
                    );
                }
                // Unlike the logged copy, the terms here keep their newlines, giving one "-
                // source: target" line per allowed term.
                if ((request.TermEntries?.Count ?? 0) > 0)
                {
                    messages.Add(
                        new ChatMessage { MessageRole = ChatMessage.ChatMessageRole.user, Content = "Terms: " + GetTermsString(request.TermEntries) }
                    );
                }
                if (request.IncludeComment && !string.IsNullOrEmpty(request.CommentPrompt))
                {
                    messages.Add(
                        new ChatMessage { MessageRole = ChatMessage.ChatMessageRole.user, Content = "Comment: " + request.CommentPrompt }
                    );
                }
                if (!string.IsNullOrEmpty(request.PromptText.Trim()))
                // if the prompt is empty (perhaps just comment prompt provided), then don't bother with the user prompt
                {
                    messages.Add(
                        new ChatMessage { MessageRole = ChatMessage.ChatMessageRole.user, Content = "User Prompt: " + request.PromptText }
                    );
                }

                // Matching is exact, so a model type that passes IsChatCompletions but is neither
                // of these two strings returns null.
                switch (Connection.ModelType)
                {
                    case "Chat Completions":
                        // Plain chat requests carry a fixed 300-token limit and the
                        // percentage-based temperature.
                        var chatRequest = new ChatRequest
                        {
                            Messages = messages,                            
                            MaxTokens = 300,
                            Model = Connection.Model,
                            Temperature = GetTemperature(),
                        };
                        return JsonConvert.SerializeObject(chatRequest);
                    case "Chat Completions (Reasoning)":
                        // Reasoning requests carry no temperature or token limit. Effort defaults
                        // to medium, both effort and verbosity are sent lower-cased, and verbosity
                        // stays null when unset.
                        var reasoningEffortChatRequest = new ReasoningEffortChatRequest
                        {
                            Messages = messages,
                            ReasoningEffort = Connection.ReasoningEffort?.ToLower() ?? "medium",
                            Model = Connection.Model,
                            VerbosityLevel = Connection.VerbosityLevel?.ToLower(),
                        };
                        return JsonConvert.SerializeObject(reasoningEffortChatRequest);
                    default:
                        return null;
                }
            }
            else
            {
                // MaxTokens is computed here from the already formatted context, unlike the
                // estimate logged earlier.
                var completionsRequest = new CompletionRequest
                {
                    Context = request,
                    Prompt = GetCompletionsCompatiblePrompt(request),
                    // if deciding to calc MaxTokens, then must be within 2048 so model can provide a response
                    MaxTokens = GetApproximateMaxTokens(request),
                    Model = Connection?.Model,
                    Temperature = GetTemperature()
                };

                return JsonConvert.SerializeObject(completionsRequest);
            }
        }

        /// <summary>
        /// Replaces the source and target language placeholders with the context's language names,
        /// and returns null or empty text unchanged. A null language name removes its placeholder,
        /// as string.Replace does with a null replacement.
        /// </summary>
        private string FormatText(string text, ITranslationContext context)
        {
            if (string.IsNullOrEmpty(text))
                return text;

                return text.Replace(StringResources.Parameter_SourceLanguage, context.SourceLanguage)
                        .Replace(StringResources.Parameter_TargetLanguage, context.TargetLanguage);
        }

        /// <summary>
        /// Joins the same parts as the chat messages into one prompt, each followed by a space and
        /// a newline. The Terms part is the exception: its text ends right after the last term. The
        /// User Prompt part ends with a blank line, and PromptText must not be null.
        /// </summary>
        private string GetCompletionsCompatiblePrompt(ITranslationContext request)
        {
            var prompt = request.SystemInstructions + " \n";
            prompt += "Source: " + request.SourceXml + " \n";
            if(request.IncludeTranslation && !string.IsNullOrEmpty(request.TargetXml?.Trim()))
            {
                prompt += "Translation: " + request.TargetXml + " \n";
            }
            if(request.TermEntries?.Count > 0)
            {
                prompt += "Terms: " + GetTermsString(request.TermEntries);
            }
            if (request.IncludeComment && !string.IsNullOrEmpty(request.CommentPrompt))
            {
                prompt += "Comment: " + request.CommentPrompt + " \n";
            }
            if (!string.IsNullOrEmpty(request.PromptText.Trim()))
            // if the prompt is empty (perhaps just comment prompt provided), then don't bother with the user prompt
            {
                prompt += "User Prompt: " + request.PromptText + " \n\n";
            }

            return prompt;
        }

        /// <summary>
        /// Builds one line, prefixed by a newline and "- ", for each non-forbidden term, made of
        /// the entry text, a colon and the term text. Null or empty input gives an empty string,
        /// and each entry's Terms list must not be null. Example: entry car with terms Auto and a
        /// forbidden Wagen gives the single line "- car: Auto" after a newline.
        /// </summary>
        public string GetTermsString(List<Drarovex.Terminology.API.Model.TermEntry> termEntries) 
        {
            string terms = string.Empty;
            if (termEntries == null)
            {
                return terms;
            }

            if (termEntries.Count > 0)
            {
                foreach (var termEntry in termEntries)
                {
                    if (termEntry.Terms.Count > 0)
                    {
                        foreach (var term in termEntry.Terms)
                        {
                            if (term.IsForbidden)
                                continue;
                            terms += "\n- ";
                            terms += termEntry.Text;
                            terms += ": ";
                            terms += term.Text;
                        }
                    }
                }
            }

            return terms;
        }

        /// <summary>
        /// Builds the connection-test body from the fixed test prompt: chat types send it as one
        /// user message, and completions types send it as the prompt with a 100-token limit.
        /// Temperature is divided by 100 directly, without the fallback used by GetTemperature.
        /// </summary>
        private string GetOpenAIAPIRequestContentTest(ModelConnection selectedConnection)
        {
            if (IsChatCompletions(selectedConnection.ModelType))
            {
                var messages = new List<ChatMessage> { new ChatMessage { MessageRole = ChatMessage.ChatMessageRole.user, Content = StringResources.PromptText_SayThisIsATest } };

                switch (Connection.ModelType)
                {
                    case "Chat Completions":
                        var chatRequest = new ChatRequest
                        {
                            Messages = messages,                            
                            MaxTokens = 300,
                            Model = selectedConnection.Model,
                            Temperature = (float)selectedConnection.Temperature / 100,
                        };
                        return JsonConvert.SerializeObject(chatRequest);
                    case "Chat Completions (Reasoning)":
                        var reasoningEffortChatRequest = new ReasoningEffortChatRequest
                        {
                            Messages = messages,
                            ReasoningEffort = Connection.ReasoningEffort?.ToLower() ?? "medium",
                            Model = selectedConnection.Model,
                            VerbosityLevel = Connection.VerbosityLevel?.ToLower(),
                        };
                        return JsonConvert.SerializeObject(reasoningEffortChatRequest);
                    default:
                        return null;
                }
            }

            {
                var completionsRequest = new CompletionRequest
                {
                    Prompt = StringResources.PromptText_SayThisIsATest,
                    MaxTokens = 100,
                    Model = selectedConnection.Model,
                    Temperature = (float)selectedConnection.Temperature / 100,
                };

                return JsonConvert.SerializeObject(completionsRequest);
            }
        }

        /// <summary>
        /// Returns false and logs the missing item when the connection, its endpoint, its API key,
        /// the context, PromptText or SystemInstructions is null or empty; the connection checks
        /// run before the context checks.
        /// </summary>
        private bool IsValidContext(string methodName, ITranslationContext context)
        {
            if (Connection == null)
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, "request.Connection");
                return false;
            }
            if (string.IsNullOrEmpty(Connection.Endpoint))
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, "ApiEndpoint");
                return false;
            }
            if (string.IsNullOrEmpty(Connection.ApiKey))
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, "ApiKey");
                return false;
            }
            if (context == null)
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, "request");
                return false;
            }
            if (string.IsNullOrEmpty(context.PromptText))
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, "request.Prompt");
                return false;
            }
            if (string.IsNullOrEmpty(context.SystemInstructions))
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, "request.Prompt");
                return false;
            }
            if (context == null)
            {
                _logger.Error("Method: {methodName}, ArgumentNullException: {argument}", methodName, "request.Context");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disposing the HttpClient also disposes the handler passed to it in InitializeHttpClient,
        /// so the instance cannot send requests afterwards.
        /// </summary>
        public void Dispose()
        {
            _httpClient?.Dispose();
        }
    }
}
