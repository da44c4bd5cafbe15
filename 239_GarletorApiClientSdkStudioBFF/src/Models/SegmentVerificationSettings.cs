/*
 * Holds the segment-verification checks of the QA checker: forbidden characters, untranslated and
 * identical segments, and target-shorter and target-longer checks, each with a Severity, plus int
 * thresholds and option flags. The bool and int properties are value types, so they are always
 * written even when false or 0, and a missing or null key on read leaves them at those defaults.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class SegmentVerificationSettings
    {
        /// <summary>
        /// The forbidden-character flag comes first, while its character list and severity,
        /// ForbiddenCharsValue and ForbiddenCharsSeverity, come last.
        /// </summary>
        [JsonProperty("checkForbiddenChar", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckForbiddenChar { get; set; }

        [JsonProperty("checkUntranslatedSegments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckUntranslatedSegments { get; set; }

        [JsonProperty("checkUntranslatedSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckUntranslatedSeverity { get; set; }

        [JsonProperty("checkIdenticalSegments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckIdenticalSegments { get; set; }

        [JsonProperty("checkIdenticalSegmentsSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckIdenticalSegmentsSeverity { get; set; }

        /// <summary>
        /// Extra flags for the identical-segments check, with no severity of their own.
        /// </summary>
        [JsonProperty("identicalSegmentsIgnoreTags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IdenticalSegmentsIgnoreTags { get; set; }

        [JsonProperty("identicalSegmentsIgnoreCase", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IdenticalSegmentsIgnoreCase { get; set; }

        [JsonProperty("checkTargetShorter", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckTargetShorter { get; set; }

        [JsonProperty("checkTargetShorterSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckTargetShorterSeverity { get; set; }

        [JsonProperty("shorterByValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int ShorterByValue { get; set; }

        [JsonProperty("checkTargetLonger", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckTargetLonger { get; set; }

        [JsonProperty("checkTargetLongerSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity CheckTargetLongerSeverity { get; set; }

        [JsonProperty("longerByValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int LongerByValue { get; set; }

        /// <summary>
        /// MinimalWordCountValue and DiffUnitWord have no check flag or severity of their own. As
        /// value types, they are serialized as 0 and false rather than omitted.
        /// </summary>
        [JsonProperty("minimalWordCountValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MinimalWordCountValue { get; set; }

        [JsonProperty("diffUnitWord", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool DiffUnitWord { get; set; }

        /// <summary>
        /// Unlike the other members, this string is dropped from the JSON when null.
        /// </summary>
        [JsonProperty("forbiddenCharsValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ForbiddenCharsValue { get; set; }

        [JsonProperty("forbiddenCharsSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity ForbiddenCharsSeverity { get; set; }
    }
}
