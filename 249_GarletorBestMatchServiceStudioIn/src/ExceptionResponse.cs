/*
 * Receives an API error body deserialized by Newtonsoft.Json from lower-case JSON keys. `ToString`
 * flattens it, including each detail's own `ToString`, into one line of text.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    internal class ExceptionResponse
    {
        [JsonProperty(PropertyName = "errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "details")]
        public List<ExceptionResponseDetails> Details { get; set; }

        /// <summary>
        /// Prefers `ErrorCode` and falls back to `Code` when it is null or empty. For example,
        /// errorCode "" with code "X" gives "X".
        /// </summary>
        public string CodeForError =>
            string.IsNullOrEmpty(ErrorCode)
                ? Code
                : ErrorCode;

        private string DetailsList()
        {
            // A null Details yields an empty list; two entries join as "A | B".
            if (Details == null)
            {
                return string.Empty;
            }
            return string.Join(" | ", Details.Select(x => x.ToString()).ToArray());
        }

        public override string ToString()
        {
            // For example, ErrorCode "E" with message "M" and no details gives "ErrorCode: E,
            // ErrorMessage: M, Details: []".
            return $"ErrorCode: {CodeForError}, ErrorMessage: {Message}, Details: [{DetailsList()}]";
        }
    }
}
