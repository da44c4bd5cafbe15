/*
 * Identifies a refund by profile, project and job ids plus an amount.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Payment.To
{
   public class PaymentRefundRequest
    {
        [JsonProperty("profileId")]
        public string ProfileId { get; set; }

        [JsonProperty("projectId")]
        public string ProjectId { get; set; }

        [JsonProperty("jobId")]
        public string JobId { get; set; }

        /// <summary>
        /// The wire key is spelled "ammount". The JsonProperty string, not the property name,
        /// decides what is sent.
        /// </summary>
        [JsonProperty("ammount")]
        public long Ammount { get; set; }
    }
}
