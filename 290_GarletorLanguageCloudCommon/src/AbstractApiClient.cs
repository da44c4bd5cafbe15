/*
 * Base class for HTTP clients that call the LanguageCloud API and turn failed responses into
 * exceptions. SendRequest joins Context.ApiUrl with a path and sends the request synchronously
 * through CreateRequestMessage. CreateRequestMessage serializes the body to JSON and adds the "LC"
 * Authorization header, refreshing the shared session when no API key is set. SendRequest resends
 * on 502, and a successful response restarts the session timer. Callers then pass the response to
 * HandleError, which maps the JSON error body to typed exceptions. The URL helpers and
 * SerializeParameter build paths and query strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Authentication;
using System.Text;
using Garletor.LanguageCloud.Common.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Collections;

namespace Garletor.LanguageCloud.Common
{
    public abstract class AbstractApiClient
    {
        /// <summary>
        /// Custom header carrying the application key and instance ID; it is added only to requests
        /// that require authentication.
        /// </summary>
        private const string LanguageCloudTrackingHeader = "Tracking";

        /// <summary>
        /// Falls back to the process-wide ApiContext.Current while no context has been set, so
        /// assigning null restores the fallback.
        /// </summary>
        public ApiContext Context
        {
            get
            {
                return this.context ?? ApiContext.Current;
            }
            set
            {
                this.context = value;
            }
        }

        /// <summary>
        /// Builds a new message for each send, because an HttpRequestMessage cannot be sent twice.
        /// Headers are applied in this order: authentication, then tracking, then the caller's
        /// extra headers.
        /// </summary>
        private HttpRequestMessage CreateRequestMessage(string requestUri, HttpMethod method, object content, Dictionary<string, string> headers, bool requiresAuth)
        {
            var request = new HttpRequestMessage(method, requestUri);
            if (content != null)
            {
                var httpContent = content as HttpContent;
                if (httpContent != null)
                {
                    request.Content = httpContent;
                }
                else
                {
                    // Null and default-valued properties (0, false, null) are left out of the JSON
                    // body, so the server never sees them.
                    JsonSerializerSettings jsonSettings = new JsonSerializerSettings()
                    {
                        DefaultValueHandling = DefaultValueHandling.Ignore,
                        NullValueHandling = NullValueHandling.Ignore,
                    };
                    request.Content = new StringContent(JsonConvert.SerializeObject(content, jsonSettings), new UTF8Encoding(), "application/json");
                }                
            }

            if (requiresAuth)
            {
                string authParameter;
                // A non-empty API key takes precedence, and the session ID is then neither checked
                // nor refreshed.
                if (!String.IsNullOrEmpty(this.Context.ApiKey))
                {
                    authParameter = String.Format("apiKey={0}", this.Context.ApiKey);
                }
                else
                {
                    // if we have an API key we don't use the session ID, otherwise
                    // start using the session ID and refresh the session if needed
                    if (String.IsNullOrEmpty(this.Context.SessionID) || this.Context.SessionExpired)
                    {
                        // Refreshes the session before use when there is no session ID or the last
                        // successful request was more than 30 minutes ago.
                        Context.RefreshSession();
                    }
                    authParameter = String.Format("SID={0}", this.Context.SessionID);
                }
                // Produces a header such as "Authorization: LC apiKey=abc" or "Authorization: LC
                // SID=xyz".
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("LC", authParameter);

                // Both values must be non-empty, or the header is skipped. Reading
                // ApplicationInstanceID can generate the ID and write it to the application
                // config.
                if (!String.IsNullOrEmpty(Context.ApplicationKey) && !String.IsNullOrEmpty(Context.ApplicationInstanceID))
                {
                    string trackingValue = String.Format("applicationKey={0} applicationInstance={1}", Context.ApplicationKey, Context.ApplicationInstanceID);
                    request.Headers.Add(LanguageCloudTrackingHeader, trackingValue);
                }
            }
                        
            // Extra headers go through Headers.Add, so a content header name such as Content-Type
            // is rejected here.
            if (headers != null)
            {
                foreach (var headerKey in headers.Keys)
                {
                    request.Headers.Add(headerKey, headers[headerKey]);
                }
            }

            return request;
        }

        /// <summary>
        /// Sends synchronously and returns the raw response without throwing on error status codes.
        /// Callers use HandleError to raise exceptions.
        /// </summary>
        protected HttpResponseMessage SendRequest(string path, HttpMethod method, object content = null, Dictionary<string, string> headers = null, bool requiresAuth = true)
        {
            var apiUrl = Context.ApiUrl;
            if (!apiUrl.EndsWith("/") && !path.StartsWith("/"))
            {
                apiUrl = apiUrl + "/";
            }
            else if (apiUrl.EndsWith("/") && path.StartsWith("/"))
            {
                apiUrl = apiUrl.Substring(0, apiUrl.Length - 1);
            }

            using var client = new HttpClient();
            string requestUri = apiUrl + path;
            var request = CreateRequestMessage(requestUri, method, content, headers, requiresAuth);
            // Blocks on the async call, so this method ties up the calling thread until the
            // response arrives.
            HttpResponseMessage response = client.SendAsync(request).Result;

            // After a 502 the request is resent up to three more times, so there are at most four
            // sends. The last response is kept, whatever its status.
            if (response.StatusCode == HttpStatusCode.BadGateway)
            {
                // retry up to three times for 502 errors
                for (int i = 0; i < 3; i++)
                {
                    // Rebuilds the message, which also re-evaluates authentication and may refresh
                    // the session again.
                    request = CreateRequestMessage(requestUri, method, content, headers, requiresAuth);
                    response = client.SendAsync(request).Result;
                    
                    if (response.StatusCode != HttpStatusCode.BadGateway)
                    {
                        break;
                    }
                }
            }

            // Only successful responses restart the 30-minute session window, so failed calls let
            // the session age toward SessionExpired.
            if (response.IsSuccessStatusCode)
            {
                this.Context.UpdateSessionTimeout();
            }

            return response;
        }

        /// <summary>
        /// Returns quietly on success. Otherwise it throws, except for the Forbidden cases that
        /// HandleForbiddenStatus accepts.
        /// </summary>
        protected void HandleError(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
            {
                return;
            }

            string responseString = response.Content.ReadAsStringAsync().Result;
            ExceptionResponse exception;
            try
            {
                exception = JsonConvert.DeserializeObject<ExceptionResponse>(responseString);
            }
            catch (Exception)
            {
                // A body that is not valid JSON becomes a generic connection-failure exception
                // carrying the status code and reason phrase.
                throw new LanguageCloudException(
                    response.StatusCode.ToString(),
                    response.ReasonPhrase,
                    StringResources.LanguageCloudError_ConnectionFailed);
            }

            // An empty body deserializes to null. Only Unauthorized continues with a null
            // exception, so the Forbidden and default branches always receive a non-null response.
            if (exception == null && response.StatusCode != HttpStatusCode.Unauthorized)
            {
                throw new LanguageCloudException(
                    response.StatusCode.ToString(),
                    response.ReasonPhrase,
                    StringResources.LanguageCloudError_ConnectionFailed);
            }

            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:                    
                    // Clears the shared context's session so that the next authenticated request
                    // through ApiContext.Current refreshes it.
                    ApiContext.Current.SessionID = String.Empty;
                    // Uses the server message when there is one, otherwise the HTTP reason phrase.
                    throw new AuthenticationException(exception?.Message ?? response.ReasonPhrase);
                case HttpStatusCode.Forbidden:
                    HandleForbiddenStatus(exception);
                    break;
                // PaymentRequired has no branch of its own and is handled like any other status
                // code.
                case HttpStatusCode.PaymentRequired:
                default:
                    HandleOtherStatusCodes(exception);
                    break;
            }
        }

        /// <summary>
        /// An "inactive.subscription" detail becomes a subscription-inactive exception. Otherwise a
        /// detail with code "insufficient.authorization", name "benefit" and value "vertical",
        /// "termbase" or "character" makes the method return without throwing. Any other Forbidden
        /// response throws a generic exception.
        /// </summary>
        private static void HandleForbiddenStatus(ExceptionResponse response)
        {
            var responseDetails = FindExceptionDetails(response, "inactive.subscription");
            if (responseDetails != null)
            {
                throw new LanguageCloudSubscriptionInactiveException(
                    response.Message,
                    StringResources.LanguageCloudError_SubscriptionExpired);
            }
           
            responseDetails = FindExceptionDetailsAll(
                response,
                Constants.Error_Code_InsufficientAuthorization,
                Constants.Error_Name_Benefit,
                Constants.Error_Value_Vertical);
            if (responseDetails == null)
            {                
                responseDetails = FindExceptionDetailsAll(
                    response,
                    Constants.Error_Code_InsufficientAuthorization,
                    Constants.Error_Name_Benefit,
                    Constants.Error_Value_Termbase);
                if (responseDetails == null)
                {
                    responseDetails = FindExceptionDetailsAll(
                        response,
                        Constants.Error_Code_InsufficientAuthorization,
                        Constants.Error_Name_Benefit,
                        Constants.Error_Value_Character);
                    if (responseDetails == null)
                    {
                        throw new LanguageCloudException(response.ErrorCode, response.Message, StringResources.LanguageCloudError_ConnectionFailed);
                    }
                }
            }
        }

        /// <summary>
        /// A "limit.exceeded" detail becomes a limit-exceeded exception. Every other error becomes
        /// a generic exception built from the server's error code and message.
        /// </summary>
        private static void HandleOtherStatusCodes(ExceptionResponse response)
        {
            var responseDetails = FindExceptionDetails(response, "limit.exceeded");
            if (responseDetails != null)
            {
                throw new LanguageCloudLimitExceededException(
                    response.Message,
                    StringResources.LanguageCloudError_LimitExceeded);
            }

            throw new LanguageCloudException(response.ErrorCode, response.Message, StringResources.LanguageCloudError_ConnectionFailed);
        }

        /// <summary>
        /// Returns the first detail whose Code matches, or null when the response has no details
        /// list.
        /// </summary>
        private static ExceptionResponseDetails FindExceptionDetails(ExceptionResponse response, string code)
        {
            if (response.Details != null)
            {
                return response.Details.FirstOrDefault(d => d.Code == code);
            }

            return null;
        }

        /// <summary>
        /// Like FindExceptionDetails, but Code, Name and Value must all match exactly.
        /// </summary>
        private static ExceptionResponseDetails FindExceptionDetailsAll(ExceptionResponse response, string code, string name, string value)
        {
            if (response.Details != null)
            {
                return response.Details.FirstOrDefault(d => d.Code == code && d.Name == name && d.Value == value);
            }

            return null;
        }

        /// <summary>
        /// Each "{name}" placeholder in the url is replaced by its value; names with no placeholder
        /// are appended as query parameters. A list value is comma-joined, e.g. ["a","b"] gives
        /// "a,b". A null value throws.
        /// </summary>
        protected string ReplaceUrlParameters(string url, Dictionary<string, object> urlParamMapping)
        {
            string resultUrl = url;
            string parameter;
            foreach (var parameterName in urlParamMapping.Keys)
            {
                var value = urlParamMapping[parameterName];
                // Strings are excluded from the list check because a string is itself IEnumerable
                // of chars.
                var text = value is IEnumerable list && !(value is string) ? String.Join(",", list.Cast<object>()) : value.ToString();
                parameter = "{" + parameterName + "}";
                if (resultUrl.Contains(parameter))
                {
                    // Inserts the text as is, without URL escaping. For example, "/jobs/{id}" with
                    // id 7 and state "open" gives "/jobs/7?state=open".
                    resultUrl = resultUrl.Replace("{" + parameterName + "}", text);
                    continue;
                }

                // A value whose text is empty is dropped instead of being appended as "name=".
                resultUrl = AppendParamToUrl(resultUrl, parameterName, text);
            }

            return resultUrl;
        }

        protected string AppendParamToUrl(string url, string paramName, string paramValue)
        {
            // Returns the URL unchanged for a null or empty value, so optional parameters can be
            // passed unconditionally.
            if (String.IsNullOrEmpty(paramValue))
            {
                return url;
            }

            return AppendToUrl(url, String.Format("{0}={1}", paramName, paramValue));
        }

        protected string AppendParamToUrl(string url, string paramName, string[] paramValue)
        {
            // Skips null or empty arrays. Otherwise the values are comma-joined, for example
            // {"a","b"} gives "name=a,b".
            if (paramValue == null || !paramValue.Any())
            {
                return url;
            }

            return AppendToUrl(url, String.Format("{0}={1}", paramName, String.Join(",", paramValue)));
        }

        protected string AppendToUrl(string url, string fragment)
        {
            if (String.IsNullOrEmpty(fragment))
            {
                return url;
            }

            // Starts the query with "?" and uses "&" once the URL already contains a "?".
            url += url.Contains("?") ? "&" : "?";
            url += fragment;
            return url;
        }

        /// <summary>
        /// Builds "name=value" pairs from the object's public properties, joined by "&amp;",
        /// without URL encoding. Value types and strings give an empty string.
        /// </summary>
        public string SerializeParameter(object paramObj)
        {
            const string delimiter = "&";
            StringBuilder sb = new StringBuilder();
            Type paramType = paramObj.GetType();
            if (paramType.IsValueType || paramType == typeof(string))
            {
                return string.Empty;
            }

            PropertyInfo[] paramProperties = paramType.GetProperties();
            string value;
            IEnumerable paramValues;
            foreach (var param in paramProperties)
            {
                value = String.Empty;
                // Collection properties must hold strings: each element is cast to string and
                // trimmed, so ["a ", " b"] gives "a,b".
                if (typeof(IEnumerable).IsAssignableFrom(param.PropertyType) && param.PropertyType != typeof(string))
                {
                    paramValues = param.GetValue(paramObj, null) as IEnumerable;
                    if (paramValues != null)
                    {
                        value = String.Join(",", paramValues.Cast<string>().Select(s => s.Trim()));
                    }
                }
                else
                {
                    // A non-string scalar property, such as an int, yields null here and is left
                    // out.
                    value = param.GetValue(paramObj, null) as string;
                }

                if (!String.IsNullOrEmpty(value))
                {
                    sb.AppendFormat("{0}={1}" + delimiter, param.Name, value);
                }
            }
            if (sb.Length == 0)
            {
                return string.Empty;
            }
            // Drops the trailing "&". For example, {Ids=["a"], Name="x"} gives "Ids=a&Name=x".
            return sb.Remove(sb.Length - 1, 1).ToString();
        }

        /// <summary>
        /// Stays null until Context is set, and Context reads ApiContext.Current until then.
        /// </summary>
        private ApiContext context;
    }
}
