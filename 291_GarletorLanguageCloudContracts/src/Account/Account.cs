/*
 * Holds a billing account's details for JSON exchange through Newtonsoft.Json. Each JsonProperty
 * string is the exact key written on output, so a property can be renamed freely while its key
 * string fixes the wire format. Address and PaymentSources nest as JSON objects inside the account
 * object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account
{
   public class Account
    {
        [JsonProperty("externalBillingName")]
        public string ExternalBillingName { get; set; }

        [JsonProperty("externalBillingId")]
        public string ExternalBillingId { get; set; }

        [JsonProperty("address")]
        public Address Address { get; set; }

        /// <summary>
        /// CreditLine, TransactionLimit and MonthLimit are non-nullable longs, so a payload that
        /// omits any of them reads back as 0, the same as an explicit zero.
        /// </summary>
        [JsonProperty("creditLine")]
        public long CreditLine { get; set; }

        [JsonProperty("transactionLimit")]
        public long TransactionLimit { get; set; }

        [JsonProperty("monthLimit")]
        public long MonthLimit { get; set; }

        [JsonProperty("paymentPlanId")]
        public string PaymentPlanId { get; set; }

        [JsonProperty("salesUserId")]
        public string SalesUserId { get; set; }

        [JsonProperty("paymentSources")]
        public PaymentSourcesList PaymentSources { get; set; }

        [JsonProperty("companyName")]
        public string CompanyName { get; set; }

        [JsonProperty("webSite")]
        public string WebSite { get; set; }

        [JsonProperty("phoneNumber")]
        public string PhoneNumber { get; set; }
    }
}
