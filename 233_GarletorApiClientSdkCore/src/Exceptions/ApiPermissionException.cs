/*
 * Base for unauthorized and forbidden responses. The message carries the status code, HTTP method,
 * URL and full response body, and the status code is stored.
 */
using System.Net;
using System.Net.Http;

namespace Garletor.ApiClientSdk.Core.Exceptions
{
    public class ApiPermissionException : ApiClientException
    {
        public ApiPermissionException(string url, HttpMethod method, HttpStatusCode statusCode, string responseContent) : base(
            $"Server responded with {statusCode} while trying to make a \"{method}\" REQUEST at Url: \"{url}\". " +
            "Full response content: " + responseContent)
        {
            StatusCode = statusCode;
        }
    }
}
