using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// A quality estimation band: the label and colour shown for scores between the minimum and maximum.
    /// </summary>
    public class ColorLabel
    {
        [JsonProperty("label", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Label { get; set; }

        [JsonProperty("colorHex", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ColorHex { get; set; }

        [JsonProperty("minValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MinValue { get; set; }

        [JsonProperty("maxValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MaxValue { get; set; }
    }
}
