/*
 * Carries one stored payment method as a JSON object keyed by the JsonProperty names. Every field
 * is a string, so an absent key leaves the property null rather than a default value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account
{
    public class PaymentSource
    {
        [JsonProperty("i")]
        public string I { get; set; }

        [JsonProperty("transactionId")]
        public string TransactionId { get; set; }

        [JsonProperty("cardNumber")]
        public string CardNumber { get; set; }

        [JsonProperty("expiry")]
        public string Expiry { get; set; }

        [JsonProperty("customer")]
        public string Customer { get; set; }

        [JsonProperty("cardType")]
        public string CardType { get; set; }
    }
}
