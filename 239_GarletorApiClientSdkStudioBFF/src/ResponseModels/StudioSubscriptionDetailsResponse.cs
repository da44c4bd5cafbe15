using System;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents package and endtitlements details of current active subscripition
    /// </summary>
    public class StudioSubscriptionDetailsResponse
    {
        /// <summary>
        /// identity of package
        /// </summary>
        [JsonProperty(PropertyName ="packageTemplateId")]
        public string PackageTemplateId { get; set; }

        /// <summary>
        /// when subscripition was created
        /// </summary>
        [JsonProperty(PropertyName ="anniversary")]
        public DateTime Anniversary { get; set; }

        /// <summary>
        /// subscription start date
        /// </summary>
        [JsonProperty(PropertyName ="startDate")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// subscription end date
        /// </summary>
        [JsonProperty(PropertyName ="endDate")]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// extra usage amount limit
        /// </summary>
        [JsonProperty(PropertyName ="extraUsageAmountLimit", NullValueHandling = NullValueHandling.Ignore)]
        public long ExtraUsageAmountLimit { get; set; }

        /// <summary>
        /// extra usage character limit
        /// </summary>
        [JsonProperty(PropertyName ="extraUsageCharacterLimit", NullValueHandling = NullValueHandling.Ignore)]
        public long ExtraUsageCharacterLimit { get; set; }

        /// <summary>
        /// subscription state
        /// </summary>
        [JsonProperty(PropertyName ="state")]
        public string State { get; set; }

        /// <summary>
        /// if subscription is a trial
        /// </summary>
        [JsonProperty(PropertyName ="trial")]
        public bool Trial { get; set; }
        
        /// <summary>
        /// package name
        /// </summary>
        [JsonProperty(PropertyName ="packageName")]
        public string PackageName { get; set; }
    }
}
