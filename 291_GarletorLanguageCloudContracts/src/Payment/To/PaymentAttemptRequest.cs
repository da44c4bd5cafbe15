/*
 * Wraps one PaymentAttempt under the "paymentAttempt" key as a request body.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Payment.To
{
   public class PaymentAttemptRequest
    {
        [JsonProperty("paymentAttempt")]
        public PaymentAttempt PaymentAttempt { get; set; }
    }
}
