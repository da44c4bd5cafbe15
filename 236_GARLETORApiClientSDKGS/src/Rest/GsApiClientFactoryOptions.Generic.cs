using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Extensions.Logging;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    /// <summary>
    /// Provides options for the <see cref="GroupShareClientBuilder{IT, T}"/>
    /// </summary>
    /// <typeparam name="T">The type of client being built by the factory</typeparam>
    public class GsApiClientFactoryOptions<T>
    {
        /// <summary>
        /// Ends of the delegating handler chain, kept so AddHandler can append in constant time.
        /// </summary>
        internal DelegatingHandler FirstHandler { get; set; }

        internal DelegatingHandler LastHandler { get; set; }

        internal string BaseUrl { get; set; }

        internal ILogger<T> Logger { get; set; }

        internal string TraceIdHeader { get; set; }

        /// <summary>
        /// A timeout value for the http client.
        /// </summary>
        public TimeSpan? Timeout { get; set; }

        /// <summary>
        /// Defaults to true through the builder; when false, error responses are handed back to the
        /// caller unchanged.
        /// </summary>
        public bool HandleErrorsForResponse { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get;  set; }

        /// <summary>
        /// Set as the default Authorization header on the built HttpClient, so it goes with every
        /// request.
        /// </summary>
        public AuthenticationHeaderValue Authorization { get; set; }

        /// <summary>
        /// Http Client Handler for options of the HttpClient send requests.
        /// </summary>
        public HttpClientHandler ClientHandler { get; set; }
    }
}
