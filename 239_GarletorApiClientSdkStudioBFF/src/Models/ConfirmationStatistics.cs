/*
 * Gives one AnalysisStatistic for each of seven confirmation levels of a file's segments. The
 * levels run from unspecified through draft and translated to approved or rejected translation and
 * approved or rejected sign-off.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Counts of a file's segments by confirmation level.
    /// </summary>
    public class ConfirmationStatistics
    {
        /// <summary>
        /// Each level is a separate object reference, so a level absent from the JSON stays null,
        /// and code that reads it must check for null first.
        /// </summary>
        [JsonProperty("unspecified", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Unspecified { get; set; }

        [JsonProperty("draft", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Draft { get; set; }

        [JsonProperty("translated", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic Translated { get; set; }

        /// <summary>
        /// Rejected and approved states exist for both translation and sign-off, which gives four
        /// separate fields.
        /// </summary>
        [JsonProperty("rejectedTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic RejectedTranslation { get; set; }

        [JsonProperty("approvedTranslation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic ApprovedTranslation { get; set; }

        [JsonProperty("rejectedSignOff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic RejectedSignOff { get; set; }

        [JsonProperty("approvedSignOff", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisStatistic ApprovedSignOff { get; set; }
    }
}
