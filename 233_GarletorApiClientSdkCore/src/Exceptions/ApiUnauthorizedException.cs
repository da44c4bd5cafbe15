/*
 * Marks a 401 response; it adds nothing to ApiPermissionException but lets callers catch that case
 * on its own.
 */
using System.Net;
using System.Net.Http;

namespace Garletor.ApiClientSdk.Core.Exceptions
{
    public class ApiUnauthorizedException : ApiPermissionException
    {
        public ApiUnauthorizedException(string url, HttpMethod method, HttpStatusCode statusCode, string responseContent) : base(url, method, statusCode, responseContent)
        {
        }
    }
}
