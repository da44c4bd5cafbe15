/*
 * Exposes the HttpClient members the code uses: default headers, timeout, and SendAsync with or
 * without an HttpCompletionOption. An HTTP client can then be swapped behind this interface.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Garletor.AppStoreIntegration.Helpers.Interface
{
    public interface IHttpClient
    {
        HttpRequestHeaders DefaultRequestHeaders { get; }
        TimeSpan Timeout { get; set; }

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage);

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage, HttpCompletionOption httpCompletionOption);
    }
}
