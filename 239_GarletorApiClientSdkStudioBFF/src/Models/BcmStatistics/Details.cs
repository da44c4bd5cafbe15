/*
 * Pairs a set of segment attributes with the CountData of the segments that share them, as one
 * entry of BcmStatistics.Details.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics
{
    /// <summary>
    /// Counts of the segments of one confirmation level, translation origin, lock state and fuzzy band.
    /// </summary>
    public class Details
    {
        [JsonProperty("confirmationLevel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ConfirmationLevel ConfirmationLevel { get; set; }

        [JsonProperty("translationOrigin", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TranslationOrigin TranslationOrigin { get; set; }

        /// <summary>
        /// Locked is a plain bool, so a missing field reads as false.
        /// </summary>
        [JsonProperty("locked", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Locked { get; set; }

        [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public CountData Value { get; set; }

        /// <summary>
        /// FuzzyMatchBand gives the band by its lowest and highest match value, for example 75 and
        /// 84 for a 75 to 84 percent band.
        /// </summary>
        [JsonProperty("fuzzyMatchBand", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FuzzyMatchInterval FuzzyMatchBand { get; set; }
    }
}
