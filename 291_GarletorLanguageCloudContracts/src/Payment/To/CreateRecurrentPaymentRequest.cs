/*
 * Sends a payment-source list with an amount, interest and a sandbox flag. The numeric fields
 * default to 0 and the flag to false when unset, so callers must set them explicitly.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;
using Garletor.LanguageCloud.Contracts.Account;

namespace Garletor.LanguageCloud.Contracts.Payment.To
{
   public class CreateRecurrentPaymentRequest
    {
        [JsonProperty("paymentSourceList")]
        public PaymentSourcesList PaymentSourceList { get; set; }

        [JsonProperty("amount")]
        public long Amount { get; set; }

        [JsonProperty("interest")]
        public long Interest { get; set; }

        [JsonProperty("isSandboxMode")]
        public bool IsSandboxMode { get; set; }
    }
}
