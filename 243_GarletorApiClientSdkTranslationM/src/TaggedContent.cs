using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets TaggedContent
    /// </summary>
    public class TaggedContent
    {
        /// <summary>
        /// Gets or Sets Format
        /// </summary>
        [JsonProperty("format", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public TaggedContentFormat? Format { get; set; }

        /// <summary>
        /// Gets or Sets Text
        /// </summary>
        [JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }

        /// <summary>
        /// Gets or Sets Insights
        /// </summary>
        [JsonProperty("insights", NullValueHandling = NullValueHandling.Ignore)]
        public object Insights { get; set; }
    }
}
