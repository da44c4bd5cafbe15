/*
 * Holds the current period of an account subscription: package template, start and end as raw
 * strings, trial and recurring flags, state and currency.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class AccountSubscriptionDetail
    {
        [JsonProperty("packageTemplateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PackageTemplateId { get; set; }

        [JsonProperty("startDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string StartDate { get; set; }

        [JsonProperty("endDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EndDate { get; set; }

        [JsonProperty("trial", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Trial { get; set; }

        /// <summary>
        /// An absent state key leaves the SubscriptionState default value.
        /// </summary>
        [JsonProperty("state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SubscriptionState State { get; set; }

        [JsonProperty("productOffering", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProductOffering { get; set; }

        [JsonProperty("recurring", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Recurring { get; set; }

        [JsonProperty("currencyCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Typed as object, so Json.NET stores whatever token arrives. A number becomes a long or
        /// double, a string stays a string, and an object or array becomes a JObject or JArray, so
        /// callers must check the type before use.
        /// </summary>
        [JsonProperty("benefitCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public object BenefitCount { get; set; }
    }
}
