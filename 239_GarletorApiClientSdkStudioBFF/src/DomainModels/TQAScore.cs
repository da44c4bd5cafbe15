/*
 * Links a category id and a severity id to a penalty score in a quality assessment profile.
 */
using Newtonsoft.Json;

namespace Garletor.StudioBackendForFrontend.Models.DomainModels
{
    /// <summary>
    /// The penalty points of one category at one severity.
    /// </summary>
    public class TQAScore
    {
        /// <summary>
        /// All three values are plain ints, so a field missing from the JSON reads as 0, and every
        /// one is always written out.
        /// </summary>
        [JsonProperty("categoryId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int CategoryId { get; set; }

        [JsonProperty("severityId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int SeverityId { get; set; }

        [JsonProperty("score", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Score { get; set; }
    }
}
