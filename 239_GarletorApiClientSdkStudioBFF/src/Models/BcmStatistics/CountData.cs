/*
 * Holds word, segment and character counts as plain ints, so a missing field reads as 0 and each
 * count is always written.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics
{
    /// <summary>
    /// Word, segment and character counts.
    /// </summary>
    public class CountData
    {
        /// <summary>
        /// The same type carries both the totals of BcmStatistics and the counts of each Details
        /// entry.
        /// </summary>
        [JsonProperty("words", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Words { get; set; }

        [JsonProperty("segments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Segments { get; set; }

        [JsonProperty("characters", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Characters { get; set; }
    }
}
