using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets SegmentPositionContract
    /// </summary>
    public class SegmentPositionContract
    {
        /// <summary>
        /// Gets or Sets Index
        /// </summary>
        [JsonProperty("index", NullValueHandling = NullValueHandling.Ignore)]
        public int Index { get; set; }

        /// <summary>
        /// Gets or Sets Position
        /// </summary>
        [JsonProperty("position", NullValueHandling = NullValueHandling.Ignore)]
        public int Position { get; set; }
    }
}
