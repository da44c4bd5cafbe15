using Microsoft.Extensions.Logging.Abstractions;
using System;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    /// <summary>
    /// Builds an API client with GroupShare configuration.
    /// </summary>
    /// <typeparam name="T">The type of the API client to build.</typeparam>
    public class GroupShareClientFactory<T>
        where T : GroupshareClientBase, new()
    {
        private readonly GsApiClientFactoryOptions _options;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupShareClientFactory{T}"/> class.
        /// </summary>
        /// <param name="baseUrl">The base GroupShare Web API URL to use when calling REST operations.</param>
        public GroupShareClientFactory(string baseUrl) :
            this(baseUrl, options => { })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupShareClientFactory{T}"/> class.
        /// </summary>
        /// <param name="baseUrl">The base URL to use when calling REST operations.</param>
        /// <param name="options">An action used to specify additional options when building the factory.</param>
        public GroupShareClientFactory(string baseUrl, Action<GsApiClientFactoryOptions> options)
        {
            _options = new GsApiClientFactoryOptions
            {
                BaseUrl = baseUrl,
                TraceIdHeader = "TR_ID"
            };

            // Defaults are set before the callback runs, so the callback can override BaseUrl and
            // TraceIdHeader.
            options(_options);
        }

        /// <summary>
        /// Adds specified handler to the factories HTTP message handlers implementation.
        /// </summary>
        /// <param name="handler">The <see cref="System.Net.Http.DelegatingHandler"/> to add to the factory.</param>
        /// <returns>The <see cref="GroupShareClientFactory{T}"/> to allow method chaining.</returns>
        public GroupShareClientFactory<T> AddHandler(System.Net.Http.DelegatingHandler handler)
        {
            if (_options.FirstHandler == null)
            {
                // On the first call both ends of the chain point at the same handler.
                _options.FirstHandler = _options.LastHandler = handler;
            }
            else
            {
                // Each new handler becomes the inner handler of the previous one, so requests pass
                // through handlers in the order they were added.
                _options.LastHandler.InnerHandler = handler;
                _options.LastHandler = handler;
            }

            return this;
        }

        /// <summary>
        /// Add the <see cref="GroupShareClientFactory{T}"/> properties to the I/O's header `User-Agent`.
        /// </summary>
        /// <param name="productName">The name of the product.</param>
        /// <param name="productVersion">The product version.</param>
        /// <returns>The <see cref="GroupShareClientFactory{T}"/> to allow method chaining.</returns>
        public GroupShareClientFactory<T> AddUserAgentHeader(string productName, string productVersion)
        {
            _options.ProductName = productName;
            _options.ProductVersion = productVersion;
            return this;
        }

        /// <summary>
        /// Sets the Logger instance used to log diagnostic information while building and using the clients.
        /// </summary>
        /// <param name="logger">The <see cref="Microsoft.Extensions.Logging.ILogger"/> instance used to log diagnostic information while building and using the clients.</param>
        /// <returns>The <see cref="GroupShareClientFactory{T}"/> to allow method chaining.</returns>
        public GroupShareClientFactory<T> AddLogger(Microsoft.Extensions.Logging.ILogger logger)
        {
            // A null logger is rejected here; when no logger is added, Build uses NullLogger
            // instead.
            _options.Logger = logger ?? throw new ArgumentNullException("Parmeter logger can not be null.");
            return this;
        }

        /// <summary>
        /// Builds a new instance of <see cref="T"/> GroupShare API client.
        /// </summary>
        /// <returns>A new client instance of type <see cref="T"/>.</returns>
        public T Build()
        {
            // Every Build call creates a new REST client and a new HttpClient.
            var restClient = new GroupshareRestClient()
            {
                BaseUrl = _options.BaseUrl,
                TraceIdHeader = _options.TraceIdHeader,
            };

            var groupShareClient = new T();

            if (_options.FirstHandler != null && _options.LastHandler.InnerHandler == null)
            {
                // The last handler in the chain is given a new HttpClientHandler as its inner
                // handler, once: a handler that has sent a request cannot take another.
                _options.LastHandler.InnerHandler = new System.Net.Http.HttpClientHandler();
            }

            restClient.Client = _options.FirstHandler != null ? new System.Net.Http.HttpClient(_options.FirstHandler) : new System.Net.Http.HttpClient();

            // Without a configured timeout, HttpClient keeps its own default of 100 seconds.
            if (_options.Timeout.HasValue)
            {
                restClient.Client.Timeout = _options.Timeout.Value;
            }

            restClient.Logger = _options.Logger ?? NullLogger.Instance;
            groupShareClient.Logger = _options.Logger ?? NullLogger.Instance;

            restClient.HandleErrorsForResponse = _options.HandleErrorsForResponse;

            // The header is added only when both parts are non-empty; for example, "Tool" and
            // "1.2" give "Tool/1.2".
            if (!string.IsNullOrEmpty(_options.ProductName) && !string.IsNullOrEmpty(_options.ProductVersion))
            {
                restClient.Client.DefaultRequestHeaders.Add("User-Agent", $"{_options.ProductName}/{_options.ProductVersion}");
            }

            groupShareClient.RestClient = restClient;

            return groupShareClient;
        }
    }
}
