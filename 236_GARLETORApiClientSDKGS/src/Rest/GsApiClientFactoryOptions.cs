/*
 * Non-generic counterpart of GsApiClientFactoryOptions<T>, with a plain ILogger. Internal members
 * can only be set inside the library. Callers may set the timeout, error handling, user agent
 * parts, authorization and the client handler.
 */
using Microsoft.Extensions.Logging;

using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    public class GsApiClientFactoryOptions
    {
        /// <summary>
        /// In the generic builder these mark the two ends of the delegating handler chain.
        /// </summary>
        internal DelegatingHandler FirstHandler { get; set; }
        internal DelegatingHandler LastHandler { get; set; }
        internal string BaseUrl { get; set; }
        internal ILogger Logger { get; set; }
        internal string TraceIdHeader { get; set; }

        public TimeSpan? Timeout { get; set; }
        public bool HandleErrorsForResponse { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public AuthenticationHeaderValue Authorization { get; set; }
        public HttpClientHandler ClientHandler { get; set; }
    }
}
