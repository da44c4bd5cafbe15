/*
 * Marks a 403 response; IpRestrictedException derives from it, so catching this type also catches
 * IP-restriction failures.
 */
using System.Net;
using System.Net.Http;
using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.ApiClientSdk.Core.Exceptions
{
    public class ApiForbiddenException : ApiPermissionException
    {
        public ApiForbiddenException(string url, HttpMethod method, HttpStatusCode statusCode, string responseContent) : base(url, method, statusCode, responseContent)
        {
        }
    }
}
