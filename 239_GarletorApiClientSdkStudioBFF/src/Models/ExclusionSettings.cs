/*
 * Carries the exclusion options of a QA check as JSON. Every flag is a non-nullable bool, so it is
 * always written, false when never set, and the receiver cannot tell an unset flag from a false
 * one. The paired settings (the fuzzy match flag and its threshold, the element context flag and
 * its values, the report flag and its severity) are separate keys, and nothing in the class ties a
 * value to its flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Segments that QA checks leave out.
    /// </summary>
    public class ExclusionSettings
    {
        /// <summary>
        /// A separate JSON key from excludeLocked below; setting one leaves the other unchanged.
        /// </summary>
        [JsonProperty("excludeLockedSegments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeLockedSegments { get; set; }

        [JsonProperty("excludeExactMatches", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeExactMatches { get; set; }

        [JsonProperty("excludeContextMatches", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeContextMatches { get; set; }

        [JsonProperty("excludeRepetitions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeRepetitions { get; set; }

        [JsonProperty("excludeSegmentsWithIdenticalSourceAndTarget", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeSegmentsWithIdenticalSourceAndTarget { get; set; }

        [JsonProperty("excludePerfectMatches", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludePerfectMatches { get; set; }

        [JsonProperty("excludeFuzzyMatches", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeFuzzyMatches { get; set; }

        /// <summary>
        /// An int that is always written: 0 when never set, even while ExcludeFuzzyMatches is
        /// false.
        /// </summary>
        [JsonProperty("excludeFuzzyMatchValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int ExcludeFuzzyMatchValue { get; set; }

        [JsonProperty("excludeNewTrans", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeNewTrans { get; set; }

        [JsonProperty("excludeConfirmed", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeConfirmed { get; set; }

        /// <summary>
        /// Distinct from excludeLockedSegments above; both go out in every write.
        /// </summary>
        [JsonProperty("excludeLocked", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeLocked { get; set; }

        [JsonProperty("excludeIdentical", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeIdentical { get; set; }

        [JsonProperty("elementContextExclusion", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ElementContextExclusion { get; set; }

        /// <summary>
        /// Omitted from the JSON when null, while an empty list is written as [].
        /// </summary>
        [JsonProperty("elementContextExclusionValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<string> ElementContextExclusionValue { get; set; }

        [JsonProperty("reportAllNonExcluded", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ReportAllNonExcluded { get; set; }

        /// <summary>
        /// Serialized independently of ReportAllNonExcluded; the flag does not gate whether this
        /// value is sent.
        /// </summary>
        [JsonProperty("reportAllNonExcludedSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity ReportAllNonExcludedSeverity { get; set; }
    }
}
