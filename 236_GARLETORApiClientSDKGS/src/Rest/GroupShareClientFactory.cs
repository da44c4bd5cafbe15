/*
 * Collects client settings through chained calls and then builds a typed REST client from them.
 * Build creates a GroupshareRestClient with a configured HttpClient and attaches it to a new T.
 * Delegating handlers are linked in the order they were added, and the end of that chain is closed
 * with the client handler. Logger, User-Agent, authorization, timeout and error-handling settings
 * are copied at build time, so they must be set before Build.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    internal class GroupShareClientFactory<IT, T> : IGroupShareClientFactory<IT, T> where IT : class where T : GroupshareClientBase, IT, new()
    {
        /// <summary>
        /// Shared by every Build call of this factory; the handler chain stored here is extended in
        /// place.
        /// </summary>
        private readonly GsApiClientFactoryOptions _options;

        public GroupShareClientFactory(string baseUrl) : this(baseUrl, x => { }) { }

        public GroupShareClientFactory(string baseUrl, Action<GsApiClientFactoryOptions> options)
        {
            // Defaults are set before the callback runs, so the callback can override the base URL
            // or the trace header.
            _options = new GsApiClientFactoryOptions { BaseUrl = baseUrl, TraceIdHeader = "TR_ID" };
            options(_options);
        }

        public IGroupShareClientFactory<IT, T> AddHandler(DelegatingHandler handler)
        {
            // Each new handler becomes the inner handler of the previous last one, so requests
            // pass through handlers in the order they were added; adding A then B gives A then B.
            if (_options.FirstHandler == null)
            {
                _options.FirstHandler = _options.LastHandler = handler;
            }
            else
            {
                _options.LastHandler.InnerHandler = handler;
                _options.LastHandler = handler;
            }

            return this;
        }

        public IGroupShareClientFactory<IT, T> AddUserAgentHeader(string productName, string productVersion)
        {
            // Build adds the header only when both values are non-empty.
            _options.ProductName = productName;
            _options.ProductVersion = productVersion;
            return this;
        }

        public IGroupShareClientFactory<IT, T> AddLogger(ILogger logger)
        {
            _options.Logger = logger ?? throw new ArgumentNullException("Parmeter logger can not be null.");

            return this;
        }

        public IGroupShareClientFactory<IT, T> SetClientHandler(HttpClientHandler clientHandler)
        {
            // Ends the handler chain, or is passed straight to HttpClient when no handlers were
            // added.
            _options.ClientHandler = clientHandler;
            return this;
        }

        public IGroupShareClientFactory<IT, T> SetAuthorization(AuthenticationHeaderValue authorization)
        {
            _options.Authorization = authorization;

            return this;
        }

        public IT Build()
        {
            var client = new GroupshareRestClient { BaseUrl = _options.BaseUrl, TraceIdHeader = _options.TraceIdHeader };
            var service = new T();

            // Fills only an empty end of the chain, so an inner handler set by an earlier Build or
            // by the caller is kept.
            if (_options.LastHandler != null && _options.LastHandler.InnerHandler == null)
            {
                _options.LastHandler.InnerHandler = _options.ClientHandler ?? new HttpClientHandler();
            }

            // The first handler of the chain wins; otherwise the bare client handler is used, and
            // failing both a default HttpClient.
            client.Client = _options.FirstHandler != null
                ? new HttpClient(_options.FirstHandler)
                : _options.ClientHandler != null ? new HttpClient(_options.ClientHandler) : new HttpClient();

            if (_options.Timeout.HasValue)
            {
                client.Client.Timeout = _options.Timeout.Value;
            }

            client.Logger = _options.Logger ?? NullLogger.Instance;
            // Both fall back to a logger that discards output.
            service.Logger = _options.Logger ?? NullLogger.Instance;
            client.HandleErrorsForResponse = _options.HandleErrorsForResponse;

            // For example, product App and version 1.2 give the header value App/1.2.
            if (!string.IsNullOrEmpty(_options.ProductName) && !string.IsNullOrEmpty(_options.ProductVersion))
            {
                client.Client.DefaultRequestHeaders.Add("User-Agent",
                _options.ProductName + "/" + _options.ProductVersion);
            }

            if (_options.Authorization != null)
            {
                client.Client.DefaultRequestHeaders.Authorization = _options.Authorization;
            }

            // T implements IT, so the service is returned as the interface type.
            service.RestClient = client;

            return service;
        }
    }
}
