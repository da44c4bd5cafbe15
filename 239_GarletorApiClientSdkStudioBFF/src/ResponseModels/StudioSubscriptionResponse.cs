using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents a server response when requesting account subscription 	
    /// </summary>
    public class StudioSubscriptionResponse
    {
        /// <summary>
        /// subscription Id
        /// </summary>
        [JsonProperty(PropertyName ="id")]
        public string Id { get; set; }

        /// <summary>
        /// account whose subscription is requested for
        /// </summary>
        [JsonProperty(PropertyName ="accountId")]
        public string AccountId { get; set; }

        /// <summary>
        /// activated subscription
        /// </summary>
        [JsonProperty(PropertyName ="currentSubscriptionDetails")]
        public StudioSubscriptionDetailsResponse CurrentSubscriptionDetails { get; set; }

        /// <summary>
        /// is current account a sandbox account
        /// </summary>
        [JsonProperty(PropertyName ="sandbox")]
        public bool Sandbox { get; set; }

        /// <summary>
        /// true is account is subscribed to Studio Explore
        /// </summary>
        [JsonProperty(PropertyName ="wasTrial")]
        public bool WasTrial { get; set; }

        /// <summary>
        /// true if subscription is expired
        /// </summary>
        [JsonProperty(PropertyName ="expired")]
        public bool Expired { get; set; }

        /// <summary>
        /// true is current account is using Studio subscription
        /// </summary>
        [JsonProperty(PropertyName ="enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// true if account can translate
        /// </summary>
        [JsonProperty(PropertyName ="canTranslate")]
        public bool CanTranslate { get; set; }
    }
}
