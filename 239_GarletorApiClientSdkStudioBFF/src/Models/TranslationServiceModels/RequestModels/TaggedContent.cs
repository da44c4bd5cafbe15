using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>Tagged content</summary>
    public class TaggedContent
    {
        /// <summary>Defines the format of the text value.</summary>
        [JsonProperty("format", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContentFormat? Format { get; set; }

        /// <summary>The text value generated from tags in the source.</summary>
        [JsonProperty("text", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Text { get; set; }

        /// <summary>Additional content insights.</summary>
        [JsonProperty("insights", Required = Newtonsoft.Json.Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object Insights { get; set; }
    }
}
