/*
 * Mirrors the HttpClient members in use: default headers, timeout and SendAsync, whose second
 * overload lets callers resume once headers arrive instead of after the full content.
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
