/*
 * Stores an optional per-request timeout in the request's property bag and reads it back;
 * TimeoutHandler uses these values.
 */
using System;
using System.Net.Http;

namespace Garletor.TmService.Sdk.Authentication
{
    public static class HttpRequestExtensions
    {
        static readonly string TimeoutPropertyKey = "RequestTimeout";

        public static void SetTimeout(
            this HttpRequestMessage request, TimeSpan? timeout)
        {
            if (request == null) throw new ArgumentNullException("request");

            // A null timeout is stored as null, which GetTimeout then reports as absent, so
            // TimeoutHandler falls back to its default.
            request.Properties[TimeoutPropertyKey] = timeout;
        }

        public static TimeSpan? GetTimeout(this HttpRequestMessage request)
        {
            if (request == null) throw new ArgumentNullException("request");

            object value;
            // Any stored value that is not a boxed TimeSpan reads as null rather than throwing.
            if (request.Properties.TryGetValue(TimeoutPropertyKey, out value)
                && value is TimeSpan)
                return (TimeSpan)value;
            return null;
        }
    }
}
