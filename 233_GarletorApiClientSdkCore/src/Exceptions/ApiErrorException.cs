/*
 * Thrown for non-success responses that have no more specific type. The message combines the
 * method, URL, server message, error code, status and raw body, and the parsed error and status
 * are stored.
 */
using System.Net;
using System.Net.Http;
using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.ApiClientSdk.Core.Exceptions
{
    public class ApiErrorException : ApiClientException
    {
        /// <summary>
        /// errorResponse is dereferenced while the message is built, so it must not be null.
        /// </summary>
        public ApiErrorException(ApiErrorResponse errorResponse, HttpStatusCode statusCode, string url, HttpMethod method, string responseContent)
        : base($"There was an error while trying to make a \"{method}\" REQUEST at Url: \"{url}\". " +
                       $"Error message: {errorResponse.Message}" +
                       $"Status code:{statusCode}" +
                       $"Error Code:{errorResponse.ErrorCode}" +
                       $"Full response content: {responseContent}")
        {
            ApiError = errorResponse;
            StatusCode = statusCode;
        }
    }
}
