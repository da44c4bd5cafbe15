using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    /// <summary>
    /// Provides methods for constructing new <see cref="GroupshareClientBase"/> objects
    /// </summary>
    /// <typeparam name="IT">The client interface the client is based on</typeparam>
    /// <typeparam name="T">The client type to build</typeparam>
    internal class GroupShareClientBuilder<IT, T> : IClientBuilder<IT, T> where T : GroupshareClientBase, IT, new() where IT : class
    {
        /// <summary>
        /// Creates a new instance of <see cref="GroupShareClientBuilder{IT, T}"/>
        /// </summary>
        /// <param name="baseUrl">Base url for api resources</param>
        public GroupShareClientBuilder(string baseUrl) : this(baseUrl, x => { })
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="GroupShareClientBuilder{IT, T}"/>
        /// </summary>
        /// <param name="baseUrl">Base url for api resources</param>
        /// <param name="options">The client options used for configuration</param>
        public GroupShareClientBuilder(string baseUrl, Action<GsApiClientFactoryOptions<T>> options)
        {
            // Defaults are applied before the callback, so the options delegate can override the
            // trace header name or turn error mapping off.
            _options = new GsApiClientFactoryOptions<T>()
            {
                BaseUrl = baseUrl,
                TraceIdHeader = DefaultTraceIdHandler.TraceIdHeader,
                HandleErrorsForResponse = true
            };

            options.Invoke(_options);
        }

        /// <summary>
        /// Add a delegating handler to be used in http processing
        /// </summary>
        /// <param name="handler">The handler to add to httpclients delegate handler list</param>
        /// <returns><see cref="IClientBuilder{IT, T}"/> for convenient building of clients</returns>
        public IClientBuilder<IT, T> AddHandler(DelegatingHandler handler)
        {
            // Handlers form a chain in call order: the first added receives the request first, and
            // each new handler becomes the inner handler of the previous last one.
            if (_options.FirstHandler == null)
            {
                _options.FirstHandler = _options.LastHandler = handler;
            }
            else
            {
                // A handler instance can hold only one inner handler, so adding the same instance
                // twice, or one already used in another chain, breaks the chain.
                _options.LastHandler.InnerHandler = handler;
                _options.LastHandler = handler;
            }


            return this;
        }

        /// <summary>
        /// Specifies the product userAgent header for HTTP calls
        /// </summary>
        /// <param name="productName">The product name of the client application</param>
        /// <param name="productVersion">The product version of the client application</param>
        /// <returns><see cref="IClientBuilder{IT, T}"/> for convenient building of clients</returns>
        public IClientBuilder<IT, T> AddUserAgentHeader(string productName, string productVersion)
        {
            _options.ProductName = productName;
            _options.ProductVersion = productVersion;

            return this;
        }

        /// <summary>
        /// Adds a logger to write information to during client execution
        /// </summary>
        /// <param name="logger">The logger to use</param>
        /// <returns><see cref="IClientBuilder{IT, T}"/> for convenient building of clients</returns>
        public IClientBuilder<IT, T> AddLogger(ILogger<T> logger)
        {
            // The message text is passed as the parameter name, because this ArgumentNullException
            // overload takes paramName.
            _options.Logger = logger ?? throw new ArgumentNullException("Parmeter logger can not be null.");

            return this;
        }

        /// <summary>
        /// Sets the http client handler to use for sending requests
        /// </summary>
        /// <param name="clientHandler">The handler to use within the http client</param>
        /// <returns><see cref="IClientBuilder{IT, T}"/> for convenient building of clients</returns>
        public IClientBuilder<IT, T> SetClientHandler(HttpClientHandler clientHandler)
        {
            _options.ClientHandler = clientHandler;

            return this;
        }

        public IClientBuilder<IT, T> SetAuthorization(AuthenticationHeaderValue authorization)
        {
            _options.Authorization = authorization;
            return this;
        }
        /// <summary>
        /// Builds the client
        /// </summary>
        /// <returns>The configured client</returns>
        public IT Build()
        {
            // A fresh rest client and HttpClient are made on every Build, so each built client
            // owns its own connection pool.
            var restClient = new GroupshareRestClient
            {
                BaseUrl = _options.BaseUrl,
                TraceIdHeader = _options.TraceIdHeader
            };

            // ReSharper disable once UseObjectOrCollectionInitializer
            var result = new T();

            // The pipeline is closed with the consumer's handler or with a default one; without an
            // inner handler, HttpClient throws on the first send.
            if (_options.LastHandler != null && _options.LastHandler.InnerHandler == null) // Defaults to not configured if the consumer didnt specify, if they only specified a clienthandler without any a message handler it will just be null
            {
                _options.LastHandler.InnerHandler = _options.ClientHandler ?? CreateDefaultHttpClientHandler();
            }

            // Order of preference: handler chain, then the consumer's client handler, then a
            // default handler with gzip and deflate decompression.
            restClient.Client = _options.FirstHandler != null ? new HttpClient(_options.FirstHandler): _options.ClientHandler != null ? new HttpClient(_options.ClientHandler) : new HttpClient(CreateDefaultHttpClientHandler());
                
            if (_options.Timeout.HasValue)
            {
                restClient.Client.Timeout = _options.Timeout.Value;
            }
            restClient.Logger = _options.Logger ?? NullLogger<T>.Instance;

            result.Logger = _options.Logger ?? NullLogger<T>.Instance;
            restClient.HandleErrorsForResponse = _options.HandleErrorsForResponse;

            if (!string.IsNullOrEmpty(_options.ProductName) && !string.IsNullOrEmpty(_options.ProductVersion))
            {
                // The header is added only when both parts are set, giving for example "Tool/1.2".
                restClient.Client.DefaultRequestHeaders.Add("User-Agent", string.Format("{0}/{1}", _options.ProductName, _options.ProductVersion));
            }

            if (_options.Authorization != null)
            {
                restClient.Client.DefaultRequestHeaders.Authorization = _options.Authorization;
            }

            // gzip is always requested; a custom ClientHandler without AutomaticDecompression gets
            // compressed bodies back undecoded.
            restClient.Client.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));

            result.RestClient = restClient;

            return result;
        }

        /// <summary>
        /// Creates the default httpclienthandler
        /// </summary>
        /// <returns><see cref="HttpClientHandler"/> the handler</returns>
        private static HttpClientHandler CreateDefaultHttpClientHandler()
        {
            return new HttpClientHandler
            {
                AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip
            };
        }

        /// <summary>
        /// Holds all options configured for the client being built
        /// </summary>
        private readonly GsApiClientFactoryOptions<T> _options;
    }
}
