/*
 * Keeps an optional per-request timeout in the request's Properties dictionary under one fixed
 * key. Callers set it on a request and read it back later.
 */
using System;
using System.Net.Http;

namespace Garletor.AppStoreIntegration.Helpers
{
    public static class HttpRequestExtension
    {
        private static readonly string TimeoutPropertyKey = "RequestTimeout";

        public static TimeSpan? GetTimeout(this HttpRequestMessage request)
        {
            if (request is null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // The value must be a boxed TimeSpan. After SetTimeout(null) the stored null fails the
            // pattern, so the result is null, the same as when the key is missing.
            if (request.Properties.TryGetValue(TimeoutPropertyKey, out var timeout)
                && timeout is TimeSpan timeSpan)
            {
                TimeSpan? result = timeSpan;
                return result;
            }

            return default;
        }

        public static void SetTimeout(this HttpRequestMessage request, TimeSpan? timeout)
        {
            if (request is null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // The indexer overwrites any earlier value instead of throwing on a duplicate key.
            request.Properties[TimeoutPropertyKey] = timeout;
        }
    }
}
