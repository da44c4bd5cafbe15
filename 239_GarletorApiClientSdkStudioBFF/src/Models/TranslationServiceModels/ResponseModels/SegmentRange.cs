using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Range between two segment positions. From or Into may be null if the key is absent, since
    /// only explicit nulls are rejected.
    /// </summary>
    public class SegmentRange
    {
        /// <summary>
        /// Gets or set From.
        /// </summary>
        /// <value>Returns SegmentPosition.</value>
        [JsonProperty(PropertyName = "from", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SegmentPosition From { get; set; }
        
        /// <summary>
        /// Gets or set Into.
        /// </summary>
        /// <value>Returns SegmentPosition.</value>
        [JsonProperty(PropertyName = "into", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SegmentPosition Into { get; set; }
        
        /// <summary>
        /// Gets or set Length.
        /// </summary>
        /// <value>Returns Length value.</value>
        [JsonProperty(PropertyName = "length", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Length { get; set; }
    }
}
