/*
 * Carries the details of a failed HTTP call for the exception handlers: status, URL, method,
 * response text and trace id.
 */
using System.Net;
using System.Net.Http;

namespace GARLETOR.ApiClientSDK.GS.Models
{
    public class ApiExceptionModel
    {
        public HttpStatusCode StatusCode { get; set; }
        public string Url { get; set; }
        public HttpMethod Method { get; set; }
        public string ResponseContent { get; set; }
        public string TraceId { get; set; }
    }
}
