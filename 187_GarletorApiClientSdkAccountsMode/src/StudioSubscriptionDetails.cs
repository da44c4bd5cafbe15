/*
 * Details of the current studio subscription period, with dates parsed into DateTime and usage
 * limits held as long.
 */
using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class StudioSubscriptionDetails
    {
        [JsonProperty(PropertyName = "packageTemplateId")]
        public string PackageTemplateId { get; set; }

        /// <summary>
        /// Anniversary and StartDate are non-nullable, so the JSON must supply them; an absent key
        /// leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "anniversary")]
        public DateTime Anniversary { get; set; }

        [JsonProperty(PropertyName = "startDate")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Nullable, so a null or missing end date reads as null rather than as a sentinel date.
        /// </summary>
        [JsonProperty(PropertyName = "endDate")]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Ignore skips a JSON null here, leaving 0 instead of failing the long conversion; the
        /// same holds for the character limit below.
        /// </summary>
        [JsonProperty(PropertyName = "extraUsageAmountLimit", NullValueHandling = NullValueHandling.Ignore)]
        public long ExtraUsageAmountLimit { get; set; }

        [JsonProperty(PropertyName = "extraUsageCharacterLimit", NullValueHandling = NullValueHandling.Ignore)]
        public long ExtraUsageCharacterLimit { get; set; }

        [JsonProperty(PropertyName = "state")]
        public string State { get; set; }

        [JsonProperty(PropertyName = "trial")]
        public bool Trial { get; set; }

        [JsonProperty(PropertyName = "packageName")]
        public string PackageName { get; set; }
    }
}
