/*
 * Summary details of a quote. All four fields are optional, and absent values stay null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Summary information of a quote.
    /// </summary>
    public class QuoteSummary
    {
        [JsonProperty("companyName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CompanyName { get; set; }

        /// <summary>
        /// Kept as the raw string from the JSON. It is not parsed into a date type, so any parsing
        /// is left to the caller.
        /// </summary>
        [JsonProperty("date", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Date { get; set; }

        /// <summary>
        /// Nullable, so null means the JSON had no count rather than zero files.
        /// </summary>
        [JsonProperty("numberOfFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? NumberOfFiles { get; set; }

        [JsonProperty("sourceLanguage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SourceLanguage { get; set; }
    }
}
