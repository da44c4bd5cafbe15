using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Location within a segment as an index and a position. Both read as 0 when absent.
    /// </summary>
    public class SegmentPosition
    {
        /// <summary>
        /// Gets or set Index.
        /// </summary>
        /// <value>Returns Index value.</value>
        [JsonProperty(PropertyName = "index", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Index { get; set; }

        /// <summary>
        /// Gets or set Position.
        /// </summary>
        /// <value>Returns Position value.</value>
        [JsonProperty(PropertyName = "position", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Position { get; set; }
    }
}
