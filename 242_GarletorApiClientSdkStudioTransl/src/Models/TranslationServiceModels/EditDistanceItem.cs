/*
 * One step of an edit distance: the positions it touches, its cost and its kind. As in
 * EditDistance, a JSON null for any property throws on read, and missing keys keep their defaults
 * of 0, 0.0 or null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// One edit operation between the source of a result and the searched segment.
    /// </summary>
    public class EditDistanceItem
    {
        [JsonProperty("costs", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double Costs { get; set; }

        /// <summary>
        /// Two separate move indices, and an absent key reads as 0, the same as a real index 0.
        /// </summary>
        [JsonProperty("moveSourceTarget", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int MoveSourceTarget { get; set; }

        [JsonProperty("moveTargetSource", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int MoveTargetSource { get; set; }

        /// <summary>
        /// Operation and Resolution are free strings rather than enums, so values the client does
        /// not know still deserialize without error.
        /// </summary>
        [JsonProperty("operation", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Operation { get; set; }

        [JsonProperty("resolution", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Resolution { get; set; }

        /// <summary>
        /// Source and Target are int positions, not text, and 0 is also what an absent key leaves.
        /// </summary>
        [JsonProperty("source", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Source { get; set; }

        [JsonProperty("target", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Target { get; set; }
    }
}
