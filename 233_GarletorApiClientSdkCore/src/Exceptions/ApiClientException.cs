using System;
using System.Net;
using Garletor.ApiClientSdk.Core.Models;

namespace Garletor.ApiClientSdk.Core.Exceptions
{
    /// <summary>
    /// Base exception for exceptions encountered when calling the API.
    /// </summary>
    public abstract class ApiClientException : Exception
    {
        /// <summary>
        /// Deserialized form of the API error that occurred.
        /// </summary>
        public virtual ApiErrorResponse ApiError { get; protected internal set; }

        /// <summary>
        /// HTTP status code returned from the API, if provided.
        /// </summary>
        public virtual HttpStatusCode? StatusCode { get; protected set; }

        /// <summary>
        /// The ID used to track the API call.
        /// </summary>
        public virtual string TraceId { get; protected internal set; }

        /// <summary>
        /// The API request that returned the error.
        /// </summary>
        public virtual string RequestMessage { get; protected internal set; }

        /// <summary>
        /// The API response that was returned on error.
        /// </summary>
        public virtual string ResponseMessage { get; protected internal set; }

        /// <summary>
        /// Constructs a new exception with the specified message.
        /// </summary>
        protected ApiClientException(string message) : base(message) { }

        /// <summary>
        /// Constructs a new exception with the specified message.
        /// </summary>
        protected ApiClientException(string message, Exception ex) : base(message, ex) { }

        /// <summary>
        /// Appends the traceId along with the base exception message, if present.
        /// </summary>
        public override string Message
        {
            // Computed on every read rather than in the constructor, so a TraceId assigned after
            // construction through its setter still shows up in the message.
            get
            {
                // Null or empty TraceId leaves the base message unchanged.
                var traceId = "";
                if (!string.IsNullOrEmpty(TraceId))
                {
                    // The leading space separates the suffix from the base text, e.g. "Not found"
                    // with TraceId "abc" gives "Not found TraceId=abc".
                    traceId = $" TraceId={TraceId}";
                }
                return base.Message + traceId;
            }
        }
    }
}
