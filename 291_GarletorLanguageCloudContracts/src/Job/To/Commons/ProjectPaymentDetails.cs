/*
 * Payment figures for a project: three amounts sent as ready-made display strings and one required
 * amount sent as a number.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class ProjectPaymentDetails
    {
        [JsonProperty(PropertyName = "formattedProjectPrice")]
        public string FormattedProjectPrice { get; set; }

        [JsonProperty(PropertyName = "formattedWalletAmount")]
        public string FormattedWalletAmount { get; set; }

        [JsonProperty(PropertyName = "formattedRequiredAmount")]
        public string FormattedRequiredAmount { get; set; }

        /// <summary>
        /// This is the only numeric amount in the class, and a missing key leaves it at 0.
        /// </summary>
        [JsonProperty(PropertyName = "requiredAmount")]
        public long RequiredAmount { get; set; }
    }
}
