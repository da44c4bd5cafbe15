/*
 * An exception that carries an HTTP status code, the full response text and the response headers.
 */
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class ApiException : Exception
    {
        public int StatusCode { get; }

        public string Response { get; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }

        /// <summary>
        /// The message gets the status plus at most the first 512 characters of the response, so a
        /// 2000-character body adds only 512; the full text stays in Response. The response must
        /// not be null, since its Length and Substring are used here.
        /// </summary>
        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + response.Substring(0, response.Length >= 512 ? 512 : response.Length), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        /// <summary>
        /// Puts the full, untruncated response first, followed by the base text with message, type
        /// and stack trace.
        /// </summary>
        public override string ToString()
        {
            return $"HTTP Response: \n\n{Response}\n\n{base.ToString()}";
        }
    }
}
