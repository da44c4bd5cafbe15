/*
 * Wraps a failure to send the request, naming the HTTP method and URL and keeping the cause as the
 * inner exception.
 */
using System;
using System.Net.Http;

namespace Garletor.ApiClientSdk.Core.Exceptions
{
    public class ApiConnectionException : ApiClientException
    {
        public ApiConnectionException(string url, HttpMethod method, Exception ex)
            : base($"There was a connection problem when trying to make a {method} REQUEST at Url: \"{url}\"", ex)
        {
        }
    }
}
