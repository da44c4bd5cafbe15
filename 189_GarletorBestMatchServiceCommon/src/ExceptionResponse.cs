/*
 * Models an API error body as read by Newtonsoft.Json, with the camelCase JSON names set by
 * JsonProperty, and renders the error and its details as one line of text.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Garletor.BestMatchService.Common
{
    public class ExceptionResponse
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
        /// Prefers ErrorCode and falls back to Code when ErrorCode is null or empty; for example,
        /// ErrorCode "" with Code "x" gives "x".
        /// </summary>
        public string CodeForError => string.IsNullOrEmpty(ErrorCode) ? Code : ErrorCode;

        /// <summary>
        /// Joins details with " | "; a null Details gives an empty list.
        /// </summary>
        private string DetailsList()
        {
            if (Details == null)
            {
                return string.Empty;
            }
            // Each detail is rendered by its own ToString, so two details read "Name: a, Code: b,
            // Value: c | Name: d, Code: e, Value: f".
            return string.Join(" | ", Details.Select(x => x.ToString()).ToArray());
        }

        public override string ToString()
        {
            // With Details null the bracket section is empty, as in "Details: []".
            return string.Format("ErrorCode: {0}, ErrorMessage: {1}, Details: [{2}]", CodeForError, Message,
                DetailsList());
        }
    }

    public class ExceptionResponseDetails
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        public override string ToString()
        {
            return string.Format("Name: {0}, Code: {1}, Value: {2}",Name, Code, Value);
        }
    }
}
