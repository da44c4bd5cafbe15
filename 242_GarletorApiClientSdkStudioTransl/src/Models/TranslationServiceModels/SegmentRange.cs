/*
 * Marks a span inside a segment with a start position, an end position and a length, and Score
 * uses it for concordance matches.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// A range of a segment, from one position into another.
    /// </summary>
    public class SegmentRange
    {
        /// <summary>
        /// From and Into are objects: an absent key leaves them null, while a JSON null throws
        /// under DisallowNull.
        /// </summary>
        [JsonProperty("from", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SegmentPosition From { get; set; }

        [JsonProperty("into", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SegmentPosition Into { get; set; }

        /// <summary>
        /// Length is kept on its own, and this class does not check it against From and Into.
        /// </summary>
        [JsonProperty("length", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int Length { get; set; }
    }
}
