/*
 * Wraps a System.Net.Http.HttpClient behind IHttpClient so callers can be given a substitute. It
 * forwards headers, timeout and sends straight to the inner client.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Garletor.AppStoreIntegration.Helpers.Interface;

namespace Garletor.AppStoreIntegration.Helpers
{
    public class HttpClient : IHttpClient
    {
        private readonly System.Net.Http.HttpClient _httpClient;

        public HttpClient(DelegatingHandler delegatingHandler = null)
        {
            // With a handler, every request passes through it before reaching the network. Without
            // one, the client uses its default handler.
            _httpClient = delegatingHandler is null
            ? new System.Net.Http.HttpClient()
            : new System.Net.Http.HttpClient(delegatingHandler);
        }

        public HttpRequestHeaders DefaultRequestHeaders => _httpClient.DefaultRequestHeaders;

        public TimeSpan Timeout
        {
            get => _httpClient.Timeout;
            // The inner HttpClient rejects a Timeout change once it has sent its first request, so
            // set this before any send.
            set => _httpClient.Timeout = value;
        }

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage)
            => _httpClient.SendAsync(httpRequestMessage);

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage, HttpCompletionOption httpCompletionOption)
            => _httpClient.SendAsync(httpRequestMessage, httpCompletionOption);
    }
}
