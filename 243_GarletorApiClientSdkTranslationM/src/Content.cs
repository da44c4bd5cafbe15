/*
 * A set of text entries together with their input format. The format is written as an enum name
 * and may be omitted.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class Content
    {
        [JsonProperty("inputFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ContentInputFormat? InputFormat { get; set; }

        /// <summary>
        /// This is a collection rather than one string, so a single content block can hold several
        /// entries.
        /// </summary>
        [JsonProperty("text", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Text { get; set; }
    }
}
