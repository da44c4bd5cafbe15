/*
 * JSON error body that HandleError deserializes from failed responses, with property names mapped
 * to the lower-case keys errorCode, message and details.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Common
{
    public class ExceptionResponse
    {
        [JsonProperty(PropertyName = "errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        /// <summary>
        /// May be null when the body has no details; the Find helpers then return null.
        /// </summary>
        [JsonProperty(PropertyName = "details")]
        public List<ExceptionResponseDetails> Details { get; set; }
    }

    /// <summary>
    /// Each detail's code, name and value are compared with exact, case-sensitive string equality.
    /// </summary>
    public class ExceptionResponseDetails
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
