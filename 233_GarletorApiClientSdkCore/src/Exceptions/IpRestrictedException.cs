/*
 * The narrowest forbidden case, thrown by RestClient when a 403 body carries the error code
 * invalid_ip.
 */
using System.Net;
using System.Net.Http;

namespace Garletor.ApiClientSdk.Core.Exceptions
{
    public class IpRestrictedException : ApiForbiddenException
    {
        public IpRestrictedException(string url, HttpMethod method, HttpStatusCode statusCode, string responseContent) : base(url, method, statusCode, responseContent)
        {
        }
    }
}
