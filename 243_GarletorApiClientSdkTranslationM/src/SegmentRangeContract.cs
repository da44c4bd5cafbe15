using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets SegmentRangeContract
    /// </summary>
    public class SegmentRangeContract
    {
        /// <summary>
        /// Gets or Sets From
        /// </summary>
        [JsonProperty("from", NullValueHandling = NullValueHandling.Ignore)]
        public SegmentPositionContract From { get; set; }

        /// <summary>
        /// Gets or Sets Into
        /// </summary>
        [JsonProperty("into", NullValueHandling = NullValueHandling.Ignore)]
        public SegmentPositionContract Into { get; set; }

        /// <summary>
        /// Gets or Sets Length
        /// </summary>
        [JsonProperty("length", NullValueHandling = NullValueHandling.Ignore)]
        public int Length { get; set; }
    }
}
