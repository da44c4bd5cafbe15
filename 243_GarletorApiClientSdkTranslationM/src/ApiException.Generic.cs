/*
 * Extends the API exception with a typed result value; the status, raw response text and headers
 * are still kept by the base class.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class ApiException<TResult> : ApiException
    {
        /// <summary>
        /// Assigned once in the constructor; the private setter keeps it read-only to callers.
        /// </summary>
        public TResult Result { get; private set; }

        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, TResult result, Exception innerException)
            : base(message, statusCode, response, headers, innerException)
        {
            Result = result;
        }
    }
}
