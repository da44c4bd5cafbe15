using System;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Core
{
    /// <summary>
    ///     Api Client Factory with handler support
    /// </summary>
    /// <typeparam name="T">Typed version of the client</typeparam>
    public class ApiClientFactory<T> where T : ClientBase
    {
        /// <summary>
        /// Filled by the constructor callback and the Add methods, and read only by Build.
        /// </summary>
        private ApiClientFactoryOptions _options;

        public ApiClientFactory(string baseUrl) : this(baseUrl, x => { })
        {
        }

        public ApiClientFactory(string baseUrl, Action<ApiClientFactoryOptions> options)
        {
            // The trace id header defaults to TR_ID here, and the options callback on the next
            // line may override it.
            _options = new ApiClientFactoryOptions() { BaseUrl = baseUrl, TraceIdHeader = DefaultTraceIdHandler.LanguageCloudTraceIdHeader }; 


            options(_options);
        }

        /// <summary>
        ///     Add a http handler to the api client instance call request stack. Order of invocation
        ///     follows registration order. First registered handlers are triggered first.
        /// </summary>
        /// <param name="handler">A new <see cref="DelegatingHandler" />.</param>
        /// <returns>This <see cref="ApiClientFactory{T}" /> instance</returns>
        public ApiClientFactory<T> AddHandler(DelegatingHandler handler)
        {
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

        /// <summary>
        ///     Use a service resolver function to rewrite request Url. This function is synchronous
        /// </summary>
        /// <param name="serviceResolver">A new <see cref="Func{TResult}" />.</param>
        /// <returns>This <see cref="ApiClientFactory{T}" /> instance</returns>
        public ApiClientFactory<T> AddServiceResolver(Func<string, string> serviceResolver)
        {
            _options.ServiceProvider = serviceResolver;
            return this;
        }

        /// <summary>
        ///     Provide a callback to fire after completion of each request. The action will be called with HttpResponseMessage
        ///     which can be null (not set) if the request threw an exception.
        /// </summary>
        /// <param name="metrics">A new <see cref="Action{T1,T2,T3}" /> action.</param>
        /// <returns>This <see cref="ApiClientFactory{T}" /> instance</returns>
        public ApiClientFactory<T> AddMetrics(Action<string, HttpResponseMessage, TimeSpan> metrics)
        {
            _options.Metrics = metrics;
            return this;
        }

        /// <summary>
        ///     Sets an <see cref="ILogger"/> to capture SDK logging. If unset logging will be disabled.
        /// </summary>
        /// <param name="logger">A new instance of <see cref="ILogger"/>. Must not be null.</param>
        /// <returns>This <see cref="ApiClientFactory{T}"/> instance</returns>
        public ApiClientFactory<T> AddLogger(ILogger logger)
        {
            _options.Logger = logger ?? throw new ArgumentNullException("Parmeter logger can not be null.");
            return this;
        }

        public ApiClientFactory<T> AddJsonSerializerSettings(JsonSerializerSettings settings)
        {
            _options.JsonSerializerSettings = settings;
            return this;
        }

        /// <summary>
        ///     Provide a fake message handler for unit testing without making http calls. When provided it replaces
        ///     the default http handler at the end of the pipeline; registered handlers still run before it.
        /// </summary>
        /// <param name="utHandler">A new <see cref="HttpMessageHandler" /> instance.</param>
        /// <returns>This <see cref="ApiClientFactory{T}" /> instance</returns>
        public ApiClientFactory<T> ForUnitTesting(HttpMessageHandler utHandler)
        {
            _options.UtHandler = utHandler;
            return this;
        }

        /// <summary>
        ///     Build the api client while making all the handler chaining.
        /// </summary>
        /// <returns>The client created</returns>
        public T Build()
        {
            var restClient = new ExtendedRestClient();
            restClient.BaseUrl = _options.BaseUrl;
            restClient.TraceIdHeader = _options.TraceIdHeader;

            // The true argument allows a non-public parameterless constructor, so generated
            // clients can keep theirs protected.
            var apiClient = Activator.CreateInstance(typeof(T), true) as T;

            if (_options.FirstHandler != null)
            {
                // Actual handler handling
                if (_options.UtHandler != null)
                {
                    _options.LastHandler.InnerHandler = _options.UtHandler;
                }
                else
                {
                    _options.LastHandler.InnerHandler = new HttpClientHandler()
                    {
                        AutomaticDecompression = System.Net.DecompressionMethods.GZip |
                                                 System.Net.DecompressionMethods.Deflate,
                        MaxConnectionsPerServer = 1024,
                        UseCookies = true
                    };
                }

                restClient.Client = new HttpClient(_options.FirstHandler);
            }
            else
            {
                // No delegating handlers - probably a different HttpMessageHandler used for testing purposes
                if (_options.UtHandler != null)
                    restClient.Client = new HttpClient(_options.UtHandler);
                else
                    restClient.Client = new HttpClient();
            }

            // When Timeout is not set, HttpClient keeps its own default timeout.
            if (_options.Timeout != null)
            {
                restClient.Client.Timeout = _options.Timeout.Value;
            }

            // Falls back to NullLogger so RestClient can call Logger without null checks.
            restClient.Logger = _options.Logger ?? NullLogger.Instance;
            apiClient.Logger = _options.Logger ?? NullLogger.Instance;

            if (_options.ServiceProvider != null) restClient.ServiceResolver = _options.ServiceProvider;

            restClient.Metrics = _options.Metrics;

            // Replaces the default camelCase settings entirely rather than merging with them.
            if (_options.JsonSerializerSettings != null)
            {
                restClient.UpdateJsonSerializerSettings(_options.JsonSerializerSettings);
            }

            apiClient.RestClient = restClient;

            return apiClient;
        }
    }

    /// <summary>
    ///     Factory options
    /// </summary>
    public class ApiClientFactoryOptions
    {
        internal ApiClientFactoryOptions()
        {
        }

        public string TraceIdHeader { get; set; }

        public TimeSpan? Timeout { get; set; }

        #region Internal properties

        internal DelegatingHandler FirstHandler { get; set; }

        internal DelegatingHandler LastHandler { get; set; }

        internal HttpMessageHandler UtHandler { get; set; }

        internal ILogger Logger { get; set; }

        internal Func<string, string> ServiceProvider { get; set; }

        internal Action<string, HttpResponseMessage, TimeSpan> Metrics { get; set; }

        internal JsonSerializerSettings JsonSerializerSettings { get; set; }

        internal string BaseUrl { get; set; }

        #endregion
    }


}
